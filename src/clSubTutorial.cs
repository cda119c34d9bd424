/*
 * Shows the tutorial screen and, on the first go-game button notification, freezes its animation
 * and tells the game manager to start a new game.
 */
using UnityEngine;

public class clSubTutorial : clSubMenu
{
	private void Start()
	{
		this.isDone = false;
	}

	public override void SpringInComponents()
	{
		this.pMainPivot.SpringToShowingPosition(0f);
	}

	public override void SpringOutComponents()
	{
		this.pMainPivot.SnapToHiddenPosition();
	}

	public override void RegisterObservers()
	{
		base.RegisterObservers();
		clNotificationCenter.AddObserver(this, "NTF_GO_GAME_BTN");
	}

	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();
		clNotificationCenter.RemoveObserver(this, "NTF_GO_GAME_BTN");
	}

	public void NTF_GO_GAME_BTN()
	{
		// isDone makes repeated notifications do nothing, so the game is started only once; Start
		// resets it.
		if (this.isDone)
		{
			return;
		}
		this.isDone = true;
		this.tutorialAnimator.speed = 0f;
		clGameRefs.pGameManager.mEventGameOverBtPlayAgain();
	}

	public clMenuPositionComponent pMainPivot;

	public Animator tutorialAnimator;

	private bool isDone;
}
