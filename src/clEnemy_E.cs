using UnityEngine;

/// <summary>
/// A single-mesh obstacle in one of two side lanes.
/// </summary>
public class clEnemy_E : clEnemyBase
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
      // Parked at the factory default position until StartEnemy places it.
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
        // This yields 0 or 1, giving X = 12 or -12 with equal chance.
        switch (Random.Range(0, 2))
        {
            case 0: localX = 12; break;
            case 1: localX = -12; break;
        }
        // maestroNode is used as world Z.
        transform.position = new Vector3(localX, 0, maestroNode);


  }

  //~ void update
  public override void Process ()
  {
    switch (currentState)
    {
    case STATE_IDLE:
            // Returned to the pool once it is 200 units behind the camera.
            if (transform.position.z < clGameRefs.pMainCamera.pTransform.position.z - 200)
                Kill();
        break;
    }
  }

  //~ #region
  public override void	KillFX ()
  {
      transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
      // Rotation is cleared with position for reuse.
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
    // Kill overwrites this with STATE_LIMBO.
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
