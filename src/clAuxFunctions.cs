using System.Globalization;

public class clAuxFunctions
{
    /// <summary>
    /// Breaks the text at spaces into lines of at most aCount characters; a longer word stands on
    /// its own line. No line break at the end.
    /// </summary>
    public static string mBoxStringAtCharCountNoReturnAtTheEnd(int aCount, string aText)
    {
        string result = "";
        string line = "";
        foreach (string word in aText.Split(' '))
        {
            if (line.Length > 0 && line.Length + 1 + word.Length > aCount)
            {
                result += line + "\n";
                line = word;
            }
            else
            {
                line = line.Length > 0 ? line + " " + word : word;
            }
        }
        return result + line;
    }

    /// <summary>
    /// 950 gives "950", 1200 "1.2K", 5000 "5K" and 2500000 "2.5M": one decimal at most, cut, not
    /// rounded.
    /// </summary>
    public static string mGetNumberInKiloFormat(int aNumber)
    {
        if (aNumber >= 1000000)
            return (aNumber / 100000 / 10.0).ToString("0.#", CultureInfo.InvariantCulture) + "M";
        if (aNumber >= 1000)
            return (aNumber / 100 / 10.0).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        return aNumber.ToString();
    }
}
