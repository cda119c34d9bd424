using UnityEngine;

/// <summary>
/// A landmark piece. It shows one monument and fires fireworks once if that monument is higher than
/// any reached so far.
/// </summary>
public class clEnemy_H : clEnemyBase
{
  //~ #region STATES
  //~ STATES
  public const int STATE_IDLE = 000;
  public const int STATE_DEAD = 100;
  //~ #endregion
  //~ #region overrides
  //~ void start
  public override void	Start ()
  {
    base.Start	();
      transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
  }
  
  //~ void end
  public override void	Finish ()
  {
    //-	operations:
    //	-	1. call the base type finalize function
    base.Finish	();
  }
  
  //~ #region func 
  public override void	PauseAnimations ()
  {
  }
  
  //~ #region func 
  public override void	UnPauseAnimations ()
  {
  }
  
  //~ void start
  public override void Init ()
  {
    //-	operations:
    //	-	1. call the base type init function
    base.Init	();
    //-	2. change the state to disabled
    isAvailable = false;
    //-	3. set the state to STATE_IDLE
    currentState = STATE_IDLE;
  }

  //~ void start
  public override void StartEnemy(int maestroNode, int param)
  {

        transform.position = new Vector3(0, 0, maestroNode);


        // Reset on every placement, since the object is pooled.
        hasDoneFireworks = false;

  }

  //~ void update
  public override void Process ()
  {
    switch (currentState)
    {
    case STATE_IDLE:

                //check if the player is close enough to see the landmark
                if (!hasDoneFireworks && bestLandmarkLevel < activeMonumentIndex)
                {
                    // Fires once the landmark is within 170 units ahead of the camera, or already
                    // passed. For example, with best 2 and active 3 it fires and best becomes 3; a
                    // later landmark with index 3 or lower stays silent.
                    if (transform.position.z < (clGameRefs.pMainCamera.pTransform.position.z + 170))
                    {
                        bestLandmarkLevel = activeMonumentIndex;
                        hasDoneFireworks = true;
                        // The fireworks spawn at the world origin, not at the landmark.
                        mFireParticle("FireWorks", Vector3.zero, false);
                        FireLandmarkFeedback();
                        clIOSTools.Impact(clIOSTools.ImpactFeedback.Light);
                        clGameRefs.pSoundManager.mPlaySound(28);
                    }
                }

                //check if its time to kill the enemy
                if (transform.position.z < (clGameRefs.pMainCamera.pTransform.position.z - 200))
                    Kill();
                break;
    }
  }

  //~ #region
  public override void	KillFX ()
  {
      transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
      transform.rotation = Quaternion.identity;
  }

	
  //~ #endregion
  //~ #region override
  public override void	NotifyPlayerContact ()
  {
    isDoneWithPlayer = true;
  }
  //~ #endregion  
  //~ #region override
  public override void	NotifyTakeDamage (float damageVal)
  {
    currentState = STATE_DEAD;
        Kill();
  }
  //~ #endregion  
  //~ #region notifications
  public void	GiveCollectorReward ()
  {
  }
  //~ #endregion
  public void	NTF_ENEMY_HIT (clNotification n)
  {
  }
  //~ #endregion

    //show the landmarks
    public GameObject[] monuments;
    /// <summary>
    /// -1 means no monument has been shown yet.
    /// </summary>
    public int activeMonumentIndex = -1;
    /// <summary>
    /// Static, so it is shared by all instances and survives reuse. Nothing in this class lowers
    /// it, and -1 lets index 0 fire.
    /// </summary>
    public static int bestLandmarkLevel = -1;

    //show the isles only while showing the landmarks
    public GameObject[] isle;

    //fireworks
    bool hasDoneFireworks;

    /// <summary>
    /// An out-of-range index logs and falls back to 0 rather than throwing. monuments must not be
    /// empty.
    /// </summary>
    public void ActivateMonumentIndex(int idx)
    {
        if(idx < 0 || idx >= monuments.Length)
        {
            Debug.Log("ERROR: Can't activate monument with index: " + idx);
            idx = 0;
        }

        // Only the previous monument is hidden. -1 means there is none.
        if (activeMonumentIndex != -1)
            monuments[activeMonumentIndex].SetActive(false);

        activeMonumentIndex = idx;

        monuments[activeMonumentIndex].SetActive(true);

        // Indices 0, 2, 4 and 6 use isle 0, and every other index uses isle 1. isle needs at least
        // two entries.
        if(activeMonumentIndex == 0 || activeMonumentIndex == 2 || activeMonumentIndex == 4 || activeMonumentIndex == 6)
        {
            isle[0].SetActive(true);
            isle[1].SetActive(false);
        }
        else
        {
            isle[0].SetActive(false);
            isle[1].SetActive(true);
        }

    }

    public void FireLandmarkFeedback()
    {

        string localName = "Particles/TextParticleLandmark";

        // Spawned at a fixed world point and not parented to the landmark.
        GameObject thePart = (GameObject)Instantiate(Resources.Load(localName), new Vector3(0, 2.5f, 0), Quaternion.identity);
        // The prefab must carry a clTextParticle.
        thePart.GetComponent<clTextParticle>().ActivateWithText("LANDMARK");

    }
}
