using System;

/// <summary>
/// The daily missions: the player's current mission and the state of its slot, held in memory. A new
/// player is on mission 0, unlocked.
/// </summary>
public class clMissionSystem
{
    public const int cSLOT_STATE_UNLOCKED = 0;
    public const int cSLOT_STATE_WAITING = 1;
    public const int cSLOT_STATE_COLLECT = 2;

    public class clMissionSlot
    {
        /// <summary>
        /// -1 once every mission is done.
        /// </summary>
        public int missionID;
        public int state = cSLOT_STATE_UNLOCKED;
        public int bufferValue;
        public int profileExecutedAmount;
        public DateTime unlockTime;
    }

    public static clMissionSlot missionSlot = new clMissionSlot();

    private static readonly clMissionSystem instance = new clMissionSystem();

    public static clMissionSystem GetInstance()
    {
        return instance;
    }

    public int GetCurrentMissionID()
    {
        return missionSlot.missionID;
    }

    /// <summary>
    /// 0 unlocked, 1 waiting for the unlock time, 2 to collect.
    /// </summary>
    public int GetMissionSystemSlotState()
    {
        return missionSlot.state;
    }

    public static DateTime GetCurrentMissionUnlockTime()
    {
        return missionSlot.unlockTime;
    }

    public static void UnlockCurrentMission()
    {
        missionSlot.state = cSLOT_STATE_UNLOCKED;
        missionSlot.bufferValue = 0;
    }

    public static int GetCurrentMissionProfileExecutedAmount()
    {
        return missionSlot.profileExecutedAmount;
    }
}
