/**
 * The SDK's small full-screen ad
 * */
public static class Platform
{
    public static bool isFullScreenSmallShowing()
    {
        // activeSelf reads the object's own flag and ignores whether its parents are active.
        return MoreGames.Instance.popAdObj.activeSelf;
    }

    public static void hideFullScreenSmall()
    {
        MoreGames.Instance.ClosePopAd();
    }
}
