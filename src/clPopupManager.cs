using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows popups by request, each with its own id, in front of the others and with its shadow, and
/// dismisses them by id.
/// </summary>
public class clPopupManager : MonoBehaviour
{
    public const float cPOPUP_FIRST_Z = -10.0f;
    public const float cPOPUP_Z_STEP = 1.0f;

    public clFadeShadow pShadowPrefab;

    private readonly Dictionary<int, clPopup> popups = new Dictionary<int, clPopup>();
    private int lastPopupID;

    public clPopup mRequestPopUp(clPopup aPrefab, string aCaption, string aMessage, string aButtonAText, string aButtonANotification)
    {
        GameObject popupObject = (GameObject)Instantiate(aPrefab.gameObject);
        popupObject.SetActive(true);
        clPopup popup = popupObject.GetComponent<clPopup>();
        popup.managerRef = this;
        popup.popupID = ++lastPopupID;

        // Nearer the camera (lower z) than every popup shown.
        float zOrder = cPOPUP_FIRST_Z;
        foreach (clPopup shown in popups.Values)
            if (shown.zOrder - cPOPUP_Z_STEP < zOrder)
                zOrder = shown.zOrder - cPOPUP_Z_STEP;
        popup.SetZorder(zOrder);
        popup.AttachShadow();

        popup.SetCaption(aCaption);
        popup.SetMessage(aMessage);
        popup.SetButtonAText(aButtonAText);
        popup.SetButtonANotification(aButtonANotification);
        popups[popup.popupID] = popup;
        return popup;
    }

    public void RequestDismissPopUp(int popupID)
    {
        if (!popups.ContainsKey(popupID))
            return;
        clPopup popup = popups[popupID];
        popups.Remove(popupID);
        popup.Cleanup();
        Destroy(popup.gameObject);
    }
}
