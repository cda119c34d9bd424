/*
 * Base popup driven by clPopupManager: Update counts an optional auto-dismiss and asks the manager
 * to dismiss this popupID, Cleanup runs the subclass hook WillCleanup, drops the manager reference
 * and fades out any attached shadow, and SetZorder pushes depth into the pivot's shown and hidden
 * positions. The virtual setters do nothing here, so subclasses override only the texts and
 * buttons they have.
 */
using UnityEngine;

public class clPopup : MonoBehaviour {

   public clPopupManager managerRef;

   public int popupType;
   public int popupID;

   public float zOrder;
   public string resultNotificationName;

   public bool autoDismiss;
   public float autoDismissTime;
   public float autoDismissElapsedTime;

   public clFadeShadow shadowInstance;

   public clMenuPositionComponent pivot;

   // Update is called once per frame
   public void Update () {

      if (autoDismiss == true) {
	   
         autoDismissElapsedTime += Time.deltaTime;
      
         if (autoDismissElapsedTime >= autoDismissTime) {
            // Clearing the flag first means the dismiss request is sent once, even though the
            // elapsed time stays past the limit.
            autoDismiss = false;
            managerRef.RequestDismissPopUp(popupID);
         }
      }

   }//end update

   public void Cleanup() {

      // The hook runs before managerRef is cleared, so overrides can still reach the manager.
      WillCleanup();

      managerRef = null;

      if (shadowInstance != null) {
         shadowInstance.RequestfadeOut();
      }
   }

   public void SetZorder(float value) {
      zOrder = value;
      pivot.showingPosition.z = value;
      pivot.hiddenPosition.z = value;
   }


   public void AttachShadow() {

      GameObject shadowObject = (GameObject)Instantiate(managerRef.pShadowPrefab.gameObject);
      // Uses zOrder at call time, so with zOrder 10 the shadow's z is offset by 10.5; a later
      // SetZorder does not move it.
      shadowObject.transform.position += new Vector3(0.0f,0.0f, zOrder + 0.5f);

      shadowInstance = shadowObject.GetComponent<clFadeShadow>();

   }


   public virtual void SetCaption(string captionString){}
   public virtual void SetMessage(string textString){}

   public virtual void SetButtonAText(string textString){}
   public virtual void SetButtonBText(string textString){}
   public virtual void SetButtonCText(string textString){}
   public virtual void SetButtonDText(string textString){}

   public virtual void SetButtonANotification(string notificationName){}
   public virtual void SetButtonBNotification(string notificationName){}
   public virtual void SetButtonCNotification(string notificationName){}
   public virtual void SetButtonDNotification(string notificationName){}

   public virtual void SetButtonInputBlockerNotification(string notificationName){}
   public virtual void SetButtonSelfCancelNotification(string notificationName){}

   public virtual void WillCleanup(){}

   
}
