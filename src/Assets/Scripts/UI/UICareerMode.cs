/// <summary>
/// A screen that instance reaches from Awake until OnDestroy.
/// </summary>
public class UICareerMode : UIBase
{
    public static UICareerMode instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
