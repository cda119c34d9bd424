/*
 * Turns the first touch, and on desktops the held Fire1 button, into rollover and touch
 * notifications for the 2D collider on this object. Each Update converts the pointer to world
 * space through the chosen camera and counts a hit only when Physics2D.OverlapPoint returns this
 * object's collider. Entering the hit state scales the object up, posts touchDownNotification and
 * plays a sound. A touch ending while already rolled over posts touchUpNotification, and a mouse
 * press posts it on rollout. The static globalInputEnabled gates every instance, while
 * SetInputEnabled and RestorePreviousInputState toggle this one and its collider.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class clMenuTouchComponent : MonoBehaviour {

   public enum RollOverType {
      SCALE,
      TEXTURE
   }


   // enable or disable the system per temporary foci
   public static bool globalInputEnabled = true;
   /// <summary>
   /// When false, Awake takes the camera from clMenuManager's pMenuCameraObject, and when true it
   /// uses Camera.main; it is read only in Awake, so changing it later has no effect.
   /// </summary>
   public bool useGameCamera = false;

   private Camera pCamera;

   private Vector3 pOriginalScale;
   private Vector3 pRolloverScale;

   private  bool previousInputEnableState = true;//when using SetInputEnabled(bool) use this value is correct readoff we want

   //variables
   public bool isInputEnabled = true;
   public bool rolloverEnabled = true;
   public bool soundOnTouchDown = true;

   public RollOverType rollOverType = RollOverType.SCALE;

   /// <summary>
   /// True from the frame a hit starts until the frame it stops, so touch-down and the scale-up
   /// happen once per press rather than every frame.
   /// </summary>
   private bool isRollOverStateOn;

   public bool touchEventsEnabled;

   /// <summary>
   /// An empty notification name suppresses that event, and touchNotificationHash decides whether a
   /// Hashtable payload is attached.
   /// </summary>
   public string touchDownNotification;
   public string touchUpNotification;

   public static string HASHTABLE_STR = "dataStr";
   public static string HASHTABLE_STR2 = "dataStr2";

   public string touchNotificationHash;//notification name
   public string touchNotificationHash2;//notification name

   public int touchDownSoundID;

   // for mouse
   private bool requestWasByMouseClick = false;

   /// <summary>
   /// Setting this in the Inspector posts touchUpNotification with its payload once on the next
   /// desktop Update, then it clears itself.
   /// </summary>
   public bool debugTouchUp;

   /// <summary>
   /// Last world point that hit the collider; the mouse rollout tests it again before posting
   /// touch-up.
   /// </summary>
   private Vector2 lastTouchPosition = new Vector2(-5000, 5000);

   void Awake() {
      
      if (!useGameCamera) {
         pCamera = clMenuManager.GetInstance().pMenuCameraObject;
	  }
      else {
         pCamera = Camera.main;
      }

      if (pCamera == null) {
         Debug.Log("ERROR: No Menu Camera Found!");
      }

      isRollOverStateOn = false;

      pOriginalScale = transform.localScale;
      // All three axes scale by 1.1, so a local scale of (2, 2, 1) becomes (2.2, 2.2, 1.1) during
      // rollover.
      pRolloverScale = pOriginalScale*1.1f;

      requestWasByMouseClick = false;

      lastTouchPosition = new Vector2(-5000, 5000);

      previousInputEnableState = isInputEnabled;
      // RequireComponent guarantees the BoxCollider2D that GetComponent finds here; the collider
      // mirrors the input flag, and a disabled collider is not returned by Physics2D.OverlapPoint.
      GetComponent<Collider2D>().enabled = isInputEnabled;
   }

   void Update() {

      // Returning early leaves isRollOverStateOn and the current scale as they are until input is
      // enabled again.
      if (isInputEnabled == false || globalInputEnabled == false) {
         return;
      }

      if (clSwipeControl.SwipeControlHasInputLock() == true) {
         return;//dont change states under swipe input lock
      }

      bool currentTouchState = false;
      bool currentTouchUpState = false;

      if (Input.touchCount > 0) {

         var touch = Input.GetTouch(0);

         if (touch.phase == TouchPhase.Began ||
             touch.phase == TouchPhase.Stationary ||
             touch.phase == TouchPhase.Moved ||
             touch.phase == TouchPhase.Ended) {

            Vector3 worldPoint = pCamera.ScreenToWorldPoint(touch.position);

            Vector2 touchCheck = new Vector2(worldPoint.x, worldPoint.y);

            // OverlapPoint returns a single collider, so where colliders overlap, this object
            // counts as hit only if it is the one returned.
            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchCheck)) {

               // An Ended touch still counts as a hit for this frame, which lets the touch-up
               // branch below run while the rollover state is already on.
               if (touch.phase == TouchPhase.Ended) {
                  currentTouchUpState = true;
               }

               currentTouchState = true;

               lastTouchPosition = touchCheck;

            }

         }
      }

      // MOUSE
      if (SystemInfo.deviceType == DeviceType.Desktop)
      {
       
         if (Input.GetButton ("Fire1")){
            Vector3 worldPoint = pCamera.ScreenToWorldPoint(Input.mousePosition);
            
            Vector2 touchCheck = new Vector2(worldPoint.x, worldPoint.y);

            if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchCheck)) {
               currentTouchState = true;

               requestWasByMouseClick = true;//only fire ROLLOVER_UP for Mouse if touch landed in rect

               lastTouchPosition = touchCheck;
            }
         
         }

         //STRESS TEST
         if (debugTouchUp == true) {
            debugTouchUp = false;

            Hashtable hashTable = new Hashtable();
            hashTable.Add(HASHTABLE_STR, touchNotificationHash);
            hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
            clNotificationCenter.PostNotification(this, touchUpNotification, hashTable);

         }//end stress test request
      
      }//end desktop

      if (currentTouchState == true) {
         
         // Touch-down fires only on the transition into rollover; a touch that begins and ends in
         // the same frame takes this branch, so it posts touch-down but not touch-up.
         if (isRollOverStateOn == false) {
            //---------ROLLOVER
            isRollOverStateOn = true;

            //extendable for other types
            if (rolloverEnabled == true) {
               switch (rollOverType) {
                  case RollOverType.SCALE:
                     transform.localScale = pRolloverScale;
                     break;
                  case RollOverType.TEXTURE:
                     break;
               }
            }

            if (touchEventsEnabled == true) {
               if (string.IsNullOrEmpty(touchDownNotification) == false) {
                  // With a hash set, the payload carries both hashes, touchNotificationHash2
                  // included even when it is null; otherwise the notification is posted without
                  // data.
                  if (string.IsNullOrEmpty(touchNotificationHash) == false) {

                     Hashtable hashTable = new Hashtable();
                     hashTable.Add(HASHTABLE_STR, touchNotificationHash);
                     hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
                     clNotificationCenter.PostNotification(this, touchDownNotification, hashTable);

                  } else {
                     clNotificationCenter.PostNotification(this, touchDownNotification);
                  }
               }

               //extendable for other events
               if (soundOnTouchDown == true) {
                  clGameRefs.pSoundManager.mPlaySound(touchDownSoundID);
               }
            }//end fire touch events

         } else if (currentTouchUpState == true && touchEventsEnabled == true && string.IsNullOrEmpty(touchUpNotification) == false) {
            // Reached when the rollover was already on from an earlier frame and the touch has now
            // ended over the collider.
            if (string.IsNullOrEmpty(touchNotificationHash) == false) {

               Hashtable hashTable = new Hashtable();
               hashTable.Add(HASHTABLE_STR, touchNotificationHash);
               hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
               clNotificationCenter.PostNotification(this, touchUpNotification, hashTable);

            } else { 
               clNotificationCenter.PostNotification(this, touchUpNotification);

            }
         }
         
      }

      if (currentTouchState == false && isRollOverStateOn == true) {
         //--------ROLLOOUT
         isRollOverStateOn = false;

         if (rolloverEnabled == true) {
            //extendable for other types
            switch (rollOverType) {
               case RollOverType.SCALE:
                  transform.localScale = pOriginalScale;
                  break;
               case RollOverType.TEXTURE:
                  break;
            }
         }

         //-----request for MOUSE FROM HERE as well------
         if (requestWasByMouseClick == true) {

            // Cleared before the check so each mouse press posts at most one touch-up.
            requestWasByMouseClick = false;
            //check any outstanding touch positions here

            if (touchEventsEnabled == true) {
               // lastTouchPosition only changes while inside, so this holds after a release over
               // the collider and also when a held button is dragged off it, unless the object has
               // moved.
               if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(lastTouchPosition)) {

                  if (string.IsNullOrEmpty(touchUpNotification) == false) {
                     if (string.IsNullOrEmpty(touchNotificationHash) == false) {

                        Hashtable hashTable = new Hashtable();
                        hashTable.Add(HASHTABLE_STR, touchNotificationHash);
                        hashTable.Add(HASHTABLE_STR2, touchNotificationHash2);
                        clNotificationCenter.PostNotification(this, touchUpNotification, hashTable);

                     } else {
                        clNotificationCenter.PostNotification(this, touchUpNotification);
                     }

                  }
               }//end maybe game object input fire
            }//end maybe activate input fire
         }//end mouse request event

      }

   }

   /// <summary>
   /// Only one level is saved: starting from true, SetInputEnabled(false) twice leaves false as the
   /// saved state, so RestorePreviousInputState keeps input off.
   /// </summary>
   public void SetInputEnabled(bool state) {

      //record the previous state first in case we want to restore it later
      previousInputEnableState = isInputEnabled;

      isInputEnabled = state;
      GetComponent<Collider2D>().enabled = isInputEnabled;

   }

   public void RestorePreviousInputState() {

      isInputEnabled = previousInputEnableState;
      GetComponent<Collider2D>().enabled = isInputEnabled;

   }

} // end of class
