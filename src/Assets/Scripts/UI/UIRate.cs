/// <summary>
/// A screen; instance points at it from Awake until OnDestroy.
/// </summary>
public class UIRate : UIBase
{
    public static UIRate instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
