/// <summary>
/// A screen whose instance field is set in Awake and cleared on destroy.
/// </summary>
public class UIPause : UIBase
{
    public static UIPause instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
