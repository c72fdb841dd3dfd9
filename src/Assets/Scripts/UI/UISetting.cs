/// <summary>
/// A screen; instance points at it from Awake until OnDestroy.
/// </summary>
public class UISetting : UIBase
{
    public static UISetting instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
