/// <summary>
/// A screen that is reachable through instance while it is alive.
/// </summary>
public class UISale : UIBase
{
    public static UISale instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
