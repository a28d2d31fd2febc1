// Ad stand-in: no ad network here. No ad is watched, so onFail runs when given; only a test's own
// line may set watched to make it report an ad watched.
public class AdPopup
{
    public static bool watched;

    public static void ShowAdPopup(System.Action onDone, System.Action onFail)
    {
        if (watched) { onDone(); }
        else if (onFail != null) { onFail(); }
    }
}
