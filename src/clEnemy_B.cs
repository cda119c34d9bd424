/*
 * Obstacle that shows one randomly chosen child mesh on Init and caches its BoxCollider.
 * StartEnemy places it in one of five lanes at z = maestroNode with a random yaw. Process recycles
 * it through Kill once it is more than 200 units behind the main camera. KillFX parks it back at
 * the factory's default position with its rotation cleared.
 */
using UnityEngine;

public class clEnemy_B : clEnemyBase
{
  //~ #region STATES
  //~ STATES
  public const int STATE_IDLE = 000;
  public const int STATE_DEAD = 100;
  //~ #endregion
  //~ #region overrides

  private BoxCollider theCollider;

  public GameObject [] objectsToActivate;

    public const int cOBSTACLE_FLAMINGO = 3;
    public const int cOBSTACLE_FRIDGE = 5;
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
    
        RandomizeMesh();

  }

  //~ void start
  public override void StartEnemy(int maestroNode, int param)
  {
        float localX = 0;
        // The int overload excludes the upper bound, so this draws 0..4 and every case is
        // reachable; lane X is 0, ±10 or ±17.
        switch (Random.Range(0, 5))
        {
            case 0: localX = 0; break;
            case 1: localX = -10; break;
            case 2: localX =  10; break;
            case 3: localX = -17; break;
            case 4: localX =  17; break;
        }
        transform.position = new Vector3(localX, 0, maestroNode);
        transform.localRotation = Quaternion.Euler (0,Random.Range(0.0f,360.0f),0);


  }

  //~ void update
  public override void Process ()
  {
    switch (currentState)
    {
    case STATE_IDLE:
            // Example: with the camera at z 500, the obstacle is recycled once its z drops below
            // 300.
            if (transform.position.z < clGameRefs.pMainCamera.pTransform.position.z - 200)
                Kill();
        break;
    }
  }

    /// <summary>
    /// Exactly one entry of objectsToActivate stays active. Under the A/B test any entry can be
    /// picked; otherwise the index is drawn from 0..16, so the array needs at least 17 entries.
    /// </summary>
    public void RandomizeMesh()
    {
        //deactivate all
        for (int i = 0; i < objectsToActivate.Length; i++)
            objectsToActivate[i].SetActive(false);

        //decide which to activate
        if (clAbTests.BigAndMoreObstacles())
            activeMeshIndex = Random.Range(0, objectsToActivate.Length);
        else
            activeMeshIndex = Random.Range(0, 17);

        objectsToActivate[activeMeshIndex].SetActive(true);

        // Cached for UpdateCollider, which therefore needs RandomizeMesh to have run first.
        theCollider = objectsToActivate[activeMeshIndex].GetComponent<BoxCollider>();

    }

    public void UpdateCollider()
    {

        // The size is copied from the active mesh renderer's bounds, which Unity reports as a
        // world-space axis-aligned box.
        theCollider.size = new Vector3(
            objectsToActivate[activeMeshIndex].GetComponent<MeshRenderer>().bounds.size.x,
            objectsToActivate[activeMeshIndex].GetComponent<MeshRenderer>().bounds.size.y,
            objectsToActivate[activeMeshIndex].GetComponent<MeshRenderer>().bounds.size.z);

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
    // Kill then overwrites this with STATE_LIMBO.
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
