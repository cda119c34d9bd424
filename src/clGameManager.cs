/// <summary>
/// The game's flow of runs.
/// </summary>
public class clGameManager
{
    /// <summary>
    /// Play again: the dispenser starts a new run.
    /// </summary>
    public void mEventGameOverBtPlayAgain()
    {
        clGameRefs.pEngine.pScript.enemyDispenser.mStartNewRun();
    }
}
