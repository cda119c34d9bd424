using UnityEngine;

/// <summary>
/// An obstacle in a side lane that removes itself on contact, with effects.
/// </summary>
public class clEnemy_F : clEnemyBase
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

        float localX = 0;
        switch (Random.Range(0, 2))
        {
            case 0: localX = 12; break;
            case 1: localX = -12; break;
        }
        // maestroNode becomes world Z, and X is ±12 with equal chance.
        transform.position = new Vector3(localX, 0, maestroNode);


  }

  //~ void update
  public override void Process ()
  {
    switch (currentState)
    {
    case STATE_IDLE:
            // Recycled 200 units behind the camera.
            if (transform.position.z < clGameRefs.pMainCamera.pTransform.position.z - 200)
                Kill();
        break;
    }
  }

  //~ #region
  public override void	KillFX ()
  {
      transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
      // Rotation is cleared for reuse.
      transform.rotation = Quaternion.identity;
  }

	
  //~ #endregion
  //~ #region override
  public override void	NotifyPlayerContact ()
  {
    // Not local, so the ring is parented to the engine at world position and stays put when KillFX
    // parks this object.
    isDoneWithPlayer = true;
        mFireParticle("BubbleRing", transform.position, false);
        clIOSTools.Impact(clIOSTools.ImpactFeedback.Midium);
        clGameRefs.pSoundManager.mPlaySound(25);
        // The damage value is unused. This routes contact through the normal Kill path.
        NotifyTakeDamage(0);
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
}
