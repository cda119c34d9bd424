/// <summary>
/// The player's game data: collected tokens and the chosen language.
/// </summary>
public class clGameData
{
    public class clProperties
    {
        public int pTokens;
    }

    public class clLocalization
    {
        /// <summary>
        /// 0 is English, the only language of these scripts.
        /// </summary>
        public int pLanguageIdx;
    }

    public static clProperties pProperties = new clProperties();
    public static clLocalization pLocalization = new clLocalization();
}
