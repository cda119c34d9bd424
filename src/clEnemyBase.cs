/*
 * Abstract base for pooled obstacles and pickups. Start caches the shared jumper and enemy
 * dispenser and subscribes to the global pause/unpause notifications. These arrive through the
 * NTF_ handlers and are passed to the abstract PauseAnimations and UnPauseAnimations, and Finish
 * unsubscribes the same two. Init takes a fresh GUID, StartEnemy places the object, and Kill
 * reports it to the dispenser, parks it via KillFX and frees it for reuse. Kill depends on Start
 * having set enemyDispenser.
 */
using UnityEngine;

public abstract class clEnemyBase : MonoBehaviour {
    
	//~ #region STATES
	//~ STATES
    public const int STATE_LIMBO = -333;
	//~ #endregion
	//~ #region properties
	//~ protected:
		//~ -	general:
  //~ -	public members:
        public int id;
        public int GUID;
        /// <summary>
        /// True means free for reuse: the subclasses' Init clear it and Kill sets it back.
        /// </summary>
        public bool isAvailable = true;
        public bool isDoneWithPlayer;
        public int currentState;
        public int factoryType;
        public int enemyDifficultyLevel;
        public Transform pParticles;
        public clJumper jumper;
        public clEnemyDispenser enemyDispenser;
        //~ #endregion
        //~ #region methods
        //~ virtual methods
        public virtual void		Start ()
		{
            jumper = clGameRefs.pEngine.pScript.jumper;
            enemyDispenser = clGameRefs.pEngine.pScript.enemyDispenser;

            clNotificationCenter.AddObserver (this, "NTF_GLB_PAUSE_ANIMATIONS");
			clNotificationCenter.AddObserver (this, "NTF_GLB_UNPAUSE_ANIMATIONS");
		}
		public virtual void		Finish ()
		{
			clNotificationCenter.RemoveObserver (this, "NTF_GLB_PAUSE_ANIMATIONS");
			clNotificationCenter.RemoveObserver (this, "NTF_GLB_UNPAUSE_ANIMATIONS");
		}
		public virtual void		Init		()
		{
            // Runs on every Init, so a reused object gets a new GUID while id is left untouched.
            GUID = clGameRefs.pEngine.pScript.enemyFactory.GetNewGUID();
        }


        public abstract void StartEnemy(int maestroNode, int param);


        public virtual void		Process 	()
		{
		}
		
        public virtual void     GoUnder()
        {

        }

        
		public void			Kill ()
		{

            // The dispenser is told by id before the object resets its own flags and state.
            enemyDispenser.NotifyEnemyHasBeenKilled(id);
            KillFX();
            isAvailable = true;
            isDoneWithPlayer = false;
            // Any state a subclass set just before calling Kill, such as STATE_DEAD, ends up
            // overwritten by this value.
            currentState = STATE_LIMBO;

        }
        public abstract void		KillFX ();

		public virtual void		Clear 	()
		{
		}
		public virtual void		Lock 	()
		{
		}
		public virtual void		NotifyPlayerContact ()
		{
		}
		public virtual void		NotifyTakeDamage (float damageVal)
		{
		}
		
		
		public abstract void		PauseAnimations ();
		public abstract void		UnPauseAnimations ();
		public bool			IsAvailable ()
		{
			return (isAvailable);
		}
		public bool			IsDoneWithThePlayer ()
		{
			return (isDoneWithPlayer);
		}
		//~ #endregion
		//~ #region methods
		//~ protected methods
		protected void		mFireParticle (string aParticle, Vector3 aPosition, bool aLocal)
		{
			// An empty particle name spawns nothing; otherwise the prefab is loaded from Resources
			// at Particles/PAR_ plus the name.
			if (aParticle.Length > 0) {
				string localResourcePath = "Particles/PAR_" + aParticle;
				Object localResource = Resources.Load (localResourcePath);
				GameObject thePart = (Instantiate (localResource)) as GameObject;
				if (thePart != null) {
					thePart.name = aParticle;
					if (!aLocal) {
						thePart.transform.parent = clGameRefs.pEngine.pTransform;
						thePart.transform.position = aPosition;
					} else {
						if (aLocal == true) {
							if (pParticles != null) {
								thePart.transform.parent = this.pParticles;
								thePart.transform.localPosition = aPosition;
							} else {

								Debug.Log ("Wanted local particles but no particles folder available. cretate one for object:" + gameObject.name);
							} // if null
						} // local is local
					} // local
				} // null
			} // null
		}


        

        //~ #endregion
        //~ #region NOTIFICATIONS HANDLER
        public void NTF_GLB_PAUSE_ANIMATIONS()
		{
			PauseAnimations ();
		}
		public void NTF_GLB_UNPAUSE_ANIMATIONS()
		{
			UnPauseAnimations ();
		}
		//~ #endregion
	//~ #endregion
}
