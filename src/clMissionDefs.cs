/// <summary>
/// The daily missions, in order, with their descriptions by language (English only).
/// </summary>
public class clMissionDefs
{
    public class clMissionDef
    {
        public string[] missionDesc;
        /// <summary>
        /// True when progress adds up over many runs rather than within one.
        /// </summary>
        public bool overTime;
        public int targetAmount;

        public clMissionDef(string[] aMissionDesc, bool aOverTime, int aTargetAmount)
        {
            missionDesc = aMissionDesc;
            overTime = aOverTime;
            targetAmount = aTargetAmount;
        }
    }

    public static clMissionDef[] missionDefinitions = new clMissionDef[] {
        new clMissionDef(new string[] { "Skip 20 times" }, false, 20),
        new clMissionDef(new string[] { "Collect 100 tokens in total" }, true, 100),
        new clMissionDef(new string[] { "Pass a landmark without hitting an obstacle" }, false, 1),
    };

    public static readonly int MISSION_COUNT = missionDefinitions.Length;
}
