/// <summary>
/// A screen whose instance field is set in Awake and cleared when it is destroyed.
/// </summary>
public class UIComplete : UIBase
{
    public static UIComplete instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
