/*
 * Presents a newly unlocked stone: Start spawns the model chosen by the static
 * BallToBeUnlockedIndex under stonePivot with a spinning component, hides the buttons and sets the
 * caption. Once more than a second has passed, Update springs the left and right pivots into view
 * and reactivates the buttons. The static isActive is true from Awake until WillCleanup, and the
 * two notification observers are added and removed at those same points. Button A posts its
 * touch-up notification with popupID as the hash.
 */
using UnityEngine;
using TMPro;


public class clPopupFunnyUnlock : clPopup {
   public static bool isActive = false;

   /// <summary>
   /// Must hold a valid index into clShopAssets.instance.gameStones before Start runs, since Start
   /// reads it once.
   /// </summary>
   public static int BallToBeUnlockedIndex = -1;

   [Header("Pivots")]
   public clMenuPositionComponent pivotLeft;
   public clMenuPositionComponent pivotRight;

   [Header("Particles")]
   public Transform confetiPivot;

   [Header("Text")]
   public TextMeshPro txtCaption;
   public TextMesh txtShare;

   [Header("Components")]
   public clMenuTouchComponent buttonA;

   [Header("Renderers")]
   public SpriteRenderer buttonSprite;

   [Header("Buttons")]
   public GameObject[] buttonsToActivate;

   [Header("Stone")]
   public Transform stonePivot;

   private float elapsedTime = 0;
   void Start () {

      // Only logs; Start carries on either way.
      if (pivot == null) {
         Debug.Log("ERROR: Null components found on popup: "+gameObject.name);
      }

      clGameRefs.pSoundManager.mPlaySound(5);
		
      CreateStone(BallToBeUnlockedIndex);

		// Buttons stay hidden until Update calls Enable_Ok_Btn.
		for (int i = 0; i < buttonsToActivate.Length; i++) {
			buttonsToActivate [i].SetActive (false);
		}

      elapsedTime = 0f;

      txtCaption.text = clLocStrings.cLST_NEW_ITEM_UNLOCKED[clGameData.pLocalization.pLanguageIdx];

      // NASTY
      if (clGameData.pLocalization.pLanguageIdx == 7)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }
      else if (clGameData.pLocalization.pLanguageIdx == 6)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }
      else if (clGameData.pLocalization.pLanguageIdx == 8)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }
      else if (clGameData.pLocalization.pLanguageIdx == 5)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }
      else if (clGameData.pLocalization.pLanguageIdx == 3)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }
      else if (clGameData.pLocalization.pLanguageIdx == 1)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }
      else if (clGameData.pLocalization.pLanguageIdx == 2)
      {
         txtCaption.fontSize = txtCaption.fontSize - 1.5f;
      }

   }//end start

   public void CreateStone(int selectedBall)
   {
      // The path is the folder prefix plus the stone's name, so an entry named Stone1 loads
      // StonesExport/Stone1 from a Resources folder.
      string stonePath = "StonesExport/" + clShopAssets.instance.gameStones[selectedBall];
      GameObject stone = Instantiate(Resources.Load(stonePath)) as GameObject;
      stone.layer = LayerMask.NameToLayer("MenuCamera");
      // Iterating a Transform visits direct children only, so deeper descendants keep their own
      // layer.
      foreach (Transform child in stone.transform)
         child.gameObject.layer = stone.layer;

      stone.transform.parent = stonePivot;
      // Placed 2.5 units up from stonePivot, unrotated and at unit scale relative to it.
      stone.transform.localPosition = new Vector3(0f, 2.5f, 0f);
      stone.transform.localRotation = Quaternion.identity;
      stone.transform.localScale = Vector3.one;

      clRotateOverTime rotateOverTime = stone.AddComponent<clRotateOverTime>();
      rotateOverTime.rotationVector = new Vector3(0, 180f, 0f);
   }

   public override void SetCaption(string captionString){}
   public override void SetMessage(string textString){}

   public override void SetButtonAText(string textString){
   }

   public override void SetButtonANotification(string notificationName){

      // A non-empty hash makes clMenuTouchComponent attach a payload carrying popupID as text
      // under HASHTABLE_STR.
      buttonA.touchUpNotification = notificationName;
      buttonA.touchNotificationHash = popupID.ToString();

   }


   void Awake()
   {
      isActive = true;
      clNotificationCenter.AddObserver(this, "NTF_UNLOCK_CHAR_SHARE");
      clNotificationCenter.AddObserver(this, "NTF_UNLOCK_POPUP_SHARE_GRAB_DONE");
   }
	
   public override void WillCleanup()
   {

      clNotificationCenter.RemoveObserver(this, "NTF_UNLOCK_CHAR_SHARE");
      clNotificationCenter.RemoveObserver(this, "NTF_UNLOCK_POPUP_SHARE_GRAB_DONE");

      isActive = false;
   }


   public void Update(){
	
      // return if cool-off animation is active or time is done
      if (elapsedTime < 0f)
      {
         // A negative elapsedTime marks the reveal as done, so the pivots and buttons are
         // triggered once.
         return;
      }

      elapsedTime += Time.deltaTime;

      // With frames of 0.4 s the time reads 0.4, 0.8, then 1.2, so the reveal runs on the third
      // frame; setting -1 afterwards stops further counting.
      if (elapsedTime > 1f)
		{
         pivotLeft.SpringToShowingPosition(0);
         pivotRight.SpringToShowingPosition(0);

         Enable_Ok_Btn();

			// safeguard for invoke weirdness
			elapsedTime = -1f;
		}

   }

   public void Enable_Ok_Btn()
   {
      for (int i = 0; i < buttonsToActivate.Length; i++) {
         buttonsToActivate [i].SetActive (true);
      }
   }

   public void NTF_UNLOCK_CHAR_SHARE()
   {

   }
	
   public void NTF_UNLOCK_POPUP_SHARE_GRAB_DONE()
   {
   }

   protected void mFireParticle(string aParticle, Vector3 aPosition, bool aLocal)
   {
      if (aParticle.Length > 0)
      {
         string localResourcePath = "Particles/PAR_" + aParticle;
         GameObject thePart = Instantiate(Resources.Load(localResourcePath)) as GameObject;


         if (thePart != null)
         {
            thePart.name = aParticle;
            if (!aLocal)
            {
               thePart.transform.position = aPosition;
            }
            else if (aLocal == true)
            {
               thePart.transform.localPosition = aPosition;
            }
         }
      }
   }

} // end of class
