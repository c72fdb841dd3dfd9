/// <summary>
/// A screen whose instance field is set in Awake and cleared on destroy.
/// </summary>
public class UISelectMoto : UIBase
{
    public static UISelectMoto instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
