/// <summary>
/// A screen; instance points at it from Awake until OnDestroy.
/// </summary>
public class UIMoney : UIBase
{
    public static UIMoney instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
