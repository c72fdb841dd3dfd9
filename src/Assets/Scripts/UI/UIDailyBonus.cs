/// <summary>
/// A screen; instance points at it from Awake until OnDestroy.
/// </summary>
public class UIDailyBonus : UIBase
{
    public static UIDailyBonus instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
