/// <summary>
/// A screen whose instance is set from Awake until OnDestroy.
/// </summary>
public class UIAchievement : UIBase
{
    public static UIAchievement instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
