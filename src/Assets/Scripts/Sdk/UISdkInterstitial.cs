/**
 * The page the carousel shows
 * */
public class UISdkInterstitial
{
    /// <summary>
    /// This field is static and shared by every user. It starts at 0.
    /// </summary>
    public static int _index;
}
