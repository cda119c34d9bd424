/*
 * Shows level values before and after an upgrade. The caller stores the earlier levels in the
 * static old fields before the popup starts, and Start pairs them with the current levels read
 * from clIdleManager. Button A's label and touch-up notification are set through the clPopup
 * overrides, with popupID as the hash.
 */
using UnityEngine;
using TMPro;

public class clPopupLevelUpIap : clPopup 
{
    /// <summary>
    /// Static, so they keep whatever was last written until the next popup reads them.
    /// </summary>
    public static int oldStrength;
    public static int oldSpeed;
    public static int oldSkipping;
    public static int oldOffline;

    public clMenuTouchComponent buttonA;
    public TextMeshPro buttonAText;

    public TextMeshPro txtOldStrength;
    public TextMeshPro txtOldSpeed;
    public TextMeshPro txtOldSkipping;
    public TextMeshPro txtOldOffline;

    public TextMeshPro txtNewStrength;
    public TextMeshPro txtNewSpeed;
    public TextMeshPro txtNewSkipping;
    public TextMeshPro txtNewOffline;

   

    // Use this for initialization
    void Start () 
    {
        // Levels are displayed one higher than stored, so a stored 0 shows as 1.
        txtOldStrength.text = (oldStrength + 1).ToString();
        txtOldSpeed.text    = (oldSpeed + 1).ToString();
        txtOldSkipping.text = (oldSkipping + 1).ToString();
        txtOldOffline.text  = (oldOffline + 1).ToString();

        txtNewStrength.text = (clIdleManager.GetInstance().strengthLevel + 1).ToString();
        txtNewSpeed.text    = (clIdleManager.GetInstance().speedLevel + 1).ToString();
        txtNewSkipping.text = (clIdleManager.GetInstance().skippingLevel + 1).ToString();
        txtNewOffline.text  = (clIdleManager.GetInstance().offlineLevel + 1).ToString();
    }

    public override void SetCaption(string captionString){}
    public override void SetMessage(string textString){}

    public override void SetButtonAText(string textString){
        buttonAText.text = textString;
    }

    public override void SetButtonANotification(string notificationName){

        buttonA.touchUpNotification = notificationName;
        buttonA.touchNotificationHash = popupID.ToString();

    }//end ontouch

} // end of class
