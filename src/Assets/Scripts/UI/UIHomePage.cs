/// <summary>
/// A screen; TurtorialManager checks this instance before adding its hint.
/// </summary>
public class UIHomePage : UIBase
{
    public static UIHomePage instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
