/**
 * Race HUD, a child of the race's UI root
 * */
public class UIPlay : UIBase
{
    public static UIPlay instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void show()
    {
        gameObject.SetActive(true);
    }

    public override void hide()
    {
        gameObject.SetActive(false);
    }

    public void reset()
    {
        show();
        enableControl();
    }
}
