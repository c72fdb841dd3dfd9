/**
 * Header with the player's gold and money
 * */
public class UIPublic : UIBase
{
    public static UIPublic instance;

    public UILabel lbGold;

    public UILabel lbMoney;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Copies GameData.gold and GameData.money into the two labels. Both labels must be assigned,
    /// or this throws.
    /// </summary>
    public void refreshMoneyAndGold()
    {
        lbGold.text = GameData.gold.ToString();
        lbMoney.text = GameData.money.ToString();
    }
}
