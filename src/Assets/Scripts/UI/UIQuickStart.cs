/// <summary>
/// A screen whose instance is set in Awake and nulled on destroy.
/// </summary>
public class UIQuickStart : UIBase
{
    public static UIQuickStart instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
