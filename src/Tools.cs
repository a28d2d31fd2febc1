public class Tools
{
    /// <summary>
    /// e.g. 3 gives "Material3".
    /// </summary>
    public static string FormatMaterialName(int id)
    {
        return "Material" + id;
    }

    /// <summary>
    /// e.g. 185 gives "03:05".
    /// </summary>
    public static string FormatSecondsToMMSS(int seconds)
    {
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }
}
