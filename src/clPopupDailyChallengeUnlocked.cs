using UnityEngine;
using TMPro;

public class clPopupDailyChallengeUnlocked : clPopup {

   public TextMeshPro caption;
   public TextMeshPro message;

   public clMenuTouchComponent buttonA;
   public TextMeshPro buttonAText;

   // Use this for initialization
   void Start () {

		// pull info about our unlocked daily challenge
		clMissionSystem missionSystem = clMissionSystem.GetInstance();
		// Both the mission id and its slot state are read before anything is shown, because the
		// popup needs both to be valid.
		int missionId = missionSystem.GetCurrentMissionID();
		int missionState = missionSystem.GetMissionSystemSlotState();

		// invalid mission unlocked id
		if (missionId >= clMissionDefs.MISSION_COUNT)
		{
			Debug.Log("ERROR: Can't do popup for out of bounds mission. Are we out of missions? id " + missionId);
			return;
		}

		// unlocked mission is not in the unlocked state
		// this can happen because Update in ui controller may run before the mission system has a chance to actually change state after unlock (it does happen, beware)
		// in this case, just exit out and let the state update in mission system
		if (missionState != clMissionSystem.cSLOT_STATE_UNLOCKED)
		{
			Debug.Log("ERROR: Can't do popup for mission that is not in unlocked state. id " + missionId + " state " + missionState);
			return;
		}


		// use the unlocked daily challenge to also set the texts
		caption.text = clMissionLocStrings.cMSTR_NEW_DAILY_CHALLENGE[clGameData.pLocalization.pLanguageIdx];

		string missionDesc = clMissionDefs.missionDefinitions[missionId].missionDesc[clGameData.pLocalization.pLanguageIdx];
		// Descriptions over 18 characters are broken into lines at 16 characters so they fit the
		// message box.
		if (missionDesc.Length > 18)
		{
			// incredibly jank solution, need to change text so the mission is multi-lined
			message.text = clAuxFunctions.mBoxStringAtCharCountNoReturnAtTheEnd(16, missionDesc);

		} else
		{
			message.text = missionDesc;
		}
		
		buttonAText.text = clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx];

   }


   public override void SetCaption(string captionString){}
   public override void SetMessage(string textString){}

   public override void SetButtonAText(string textString){
   }

   public override void SetButtonANotification(string notificationName){

      buttonA.touchUpNotification = notificationName;
      // The popup id travels as the notification payload, so receivers can tell which popup's
      // button was pressed.
      buttonA.touchNotificationHash = popupID.ToString();

   }//end ontouch

}//end PopupDailyChallengeUnlock
