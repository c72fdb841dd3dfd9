/// <summary>
/// A screen that instance reaches from Awake until OnDestroy.
/// </summary>
public class UIPopWindow : UIBase
{
    public static UIPopWindow instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
