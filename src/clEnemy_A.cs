using UnityEngine;

/// <summary>
/// An obstacle always in the centre lane, recycled once it is 200 units behind the camera.
/// </summary>
public class clEnemy_A : clEnemyBase
{
    //~ #region STATES
    //~ STATES
    public const int STATE_IDLE = 000;
    public const int STATE_DEAD = 100;
    //~ #endregion
    //~ #region overrides
    //~ void start
    public override void Start()
    {
        base.Start();
        // Parked at the factory default position until StartEnemy places it.
        transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
    }

    //~ void end
    public override void Finish()
    {
        //-	operations:
        //	-	1. call the base type finalize function
        base.Finish();
    }

    //~ #region func 
    public override void PauseAnimations()
    {
    }

    //~ #region func 
    public override void UnPauseAnimations()
    {
    }

    //~ void start
    public override void Init()
    {
        //-	operations:
        //	-	1. call the base type init function
        base.Init();
        //-	2. change the state to disabled
        isAvailable = false;
        //-	3. set the state to STATE_IDLE
        currentState = STATE_IDLE;
    }

    //~ void start
    public override void StartEnemy(int maestroNode, int param)
    {

        // maestroNode is used directly as world Z, and X is always 0.
        transform.position = new Vector3(0, 0, maestroNode);


    }

    //~ void update
    public override void Process()
    {
        switch (currentState)
        {
            case STATE_IDLE:
                // At 200 units behind the main camera along Z it returns to the pool. KillFX parks
                // it.
                if (transform.position.z < clGameRefs.pMainCamera.pTransform.position.z - 200)
                    Kill();
                break;
        }
    }

    //~ #region
    public override void KillFX()
    {
        transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
        // Rotation is reset along with position, so a reused instance carries no pose from its
        // last run.
        transform.rotation = Quaternion.identity;
    }

    //~ #endregion
    //~ #region override
    public override void NotifyPlayerContact()
    {
        isDoneWithPlayer = true;
    }
    //~ #endregion  
    //~ #region override
    public override void NotifyTakeDamage(float damageVal)
    {
        // This state is short-lived: Kill overwrites it with STATE_LIMBO.
        currentState = STATE_DEAD;
        Kill();
    }

    //~ #region notifications
    public void GiveCollectorReward()
    {
    }
    //~ #endregion
    public void NTF_ENEMY_HIT(clNotification n)
    {
    }
    //~ #endregion
}
