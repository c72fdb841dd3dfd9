/// <summary>
/// A screen whose instance is set on Awake and nulled on destroy.
/// </summary>
public class UIGold : UIBase
{
    public static UIGold instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
