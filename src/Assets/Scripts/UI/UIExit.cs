/// <summary>
/// A screen that is reachable through instance while it is alive.
/// </summary>
public class UIExit : UIBase
{
    public static UIExit instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
