using UnityEngine;

/// <summary>
/// An obstacle with a random mesh, placed in one of two side lanes at X = ±12.
/// </summary>
public class clEnemy_D : clEnemyBase
{
  //~ #region STATES
  //~ STATES
  public const int STATE_IDLE = 000;
  public const int STATE_DEAD = 100;
  //~ #endregion
  //~ #region overrides

  private BoxCollider theCollider;

  public GameObject[] objectsToActivate;

  public int activeMeshIndex;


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
    
        // Each Init picks a new mesh.
        RandomizeMesh();

  }

  //~ void start
  public override void StartEnemy(int maestroNode, int param)
  {
        float localX = 0;
        // This yields 0 or 1: left or right, 50/50.
        switch (Random.Range(0, 2))
        {
            case 0: localX = 12; break;
            case 1: localX = -12; break;
        }
        transform.position = new Vector3(localX, 0, maestroNode);


  }

  //~ void update
  public override void Process ()
  {
    switch (currentState)
    {
    case STATE_IDLE:
            // Recycled 200 units behind the camera along Z.
            if (transform.position.z < clGameRefs.pMainCamera.pTransform.position.z - 200)
                Kill();
        break;
    }
  }

    /// <summary>
    /// Always chooses uniformly from the whole array. The array must hold at least one entry.
    /// </summary>
    public void RandomizeMesh()
    {
        //deactivate all
        for (int i = 0; i < objectsToActivate.Length; i++)
            objectsToActivate[i].SetActive(false);

        //decide which to activate
        activeMeshIndex = Random.Range(0, objectsToActivate.Length);

        // Exactly one child is left active.
        objectsToActivate[activeMeshIndex].SetActive(true);

        // Cached for UpdateCollider, so this must run before it.
        theCollider = objectsToActivate[activeMeshIndex].GetComponent<BoxCollider>();

    }

    /// <summary>
    /// Uses world-space axis-aligned bounds of the active mesh, which change with rotation and
    /// scale.
    /// </summary>
    public void UpdateCollider()
    {

        theCollider.size = new Vector3(
            objectsToActivate[activeMeshIndex].GetComponent<MeshRenderer>().bounds.size.x,
            objectsToActivate[activeMeshIndex].GetComponent<MeshRenderer>().bounds.size.y,
            objectsToActivate[activeMeshIndex].GetComponent<MeshRenderer>().bounds.size.z);

    }

    //~ #region
    public override void KillFX ()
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
}
