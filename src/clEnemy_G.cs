using UnityEngine;

/// <summary>
/// An animated obstacle in a side lane. On contact it plays its close animation and stays in place.
/// </summary>
public class clEnemy_G : clEnemyBase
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
        // X is ±12 with equal chance, and Z comes from maestroNode.
        transform.position = new Vector3(localX, 0, maestroNode);


  }

  //~ void update
  public override void Process ()
  {
    switch (currentState)
    {
    case STATE_DEAD:
    case STATE_IDLE:
            if (transform.position.z < clGameRefs.pMainCamera.pTransform.position.z - 200)
                Kill();
        break;
    }
  }

  //~ #region
  public override void	KillFX ()
  {
      transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
      transform.rotation = UnityEngine.Quaternion.identity;
  }

	
  //~ #endregion
  //~ #region override
  public override void	NotifyPlayerContact ()
  {
    isDoneWithPlayer = true;
        clIOSTools.Impact(clIOSTools.ImpactFeedback.Midium);
        // The name must match a bool parameter on the assigned Animator.
        animator.SetBool(cANIM_PARAM_CLOSE, true);
        NotifyTakeDamage(0);
  }
  //~ #endregion  
  //~ #region override
  public override void	NotifyTakeDamage (float damageVal)
  {
    // Unlike the other obstacles, this does not call Kill: it stays in place, and Process still
    // recycles it once it is 200 units behind the camera.
    currentState = STATE_DEAD;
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

  public UnityEngine.Animator animator;
  /// <summary>
  /// Must match the Animator controller's parameter name exactly.
  /// </summary>
  public const string cANIM_PARAM_CLOSE = "paramClose";

}
