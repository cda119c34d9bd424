/*
 * Collectible coin in the pooled enemy system. Process kills it once it falls below y = 0, and
 * taking damage adds one token to the global count before recycling it through Kill. Player
 * contact only marks it done with the player.
 */
using UnityEngine;

public class clCoin : clEnemyBase
{
  //~ #region STATES

  //~ STATES
  public const int STATE_IDLE = 000;
  public const int STATE_DIE = 001;
  public const int STATE_DEAD = 100;
  //~ #endregion

    //new properties
    public bool hasAttacked;

    //addedProps
    public SpriteRenderer theSprite;

    
  
  public const float cENEMY_DEATH_X = 000.0f;
  public const float cENEMY_START_X = 009.0f;
  
  //~ void start
  public override void	Start ()
  {
    base.Start ();
  }
  
  //~ void end
  public override void	Finish ()
  {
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
    base.Init	();
    isAvailable = false;
    currentState = STATE_IDLE;
    hasAttacked = false;
  }

  public override void GoUnder()
  {
      base.GoUnder();
  }

  public override void StartEnemy(int maestroNode, int param)
  {

    // maestroNode and param are ignored; the coin is placed at the world origin and reset to idle.
    transform.position = Vector3.zero;
    currentState = STATE_IDLE;

  }


  //~ void update
  public override void Process ()
  {

      switch (currentState)
      {
          case STATE_IDLE:
              if (transform.position.y < 0)
              {
                  Kill();
              }
              break;
          case STATE_DIE:
              break;
      }
  }

  //~ #region
  public override void	KillFX ()
  {
      // Parks the coin at the factory's default position; unlike the numbered obstacles, its
      // rotation is left as is.
      transform.localPosition = clEnemyFactory.cDEFAULT_ENEMY_POSITION;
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
      // The token is counted before Kill resets the coin's state to STATE_LIMBO.
      clGameData.pProperties.pTokens++;
      Kill();
  }
  //~ #endregion  
  //~ #region notifications
  public void	NTF_ENEMY_HIT (clNotification n)
  {
  }
  //~ #endregion
}
