using Xunit;

public class MenuTests
{
    [Fact]
    public void SetStateShowsEachPage()
    {
        Fresh.Start();
        Assert.NotNull(UIHomePage.instance);
        Assert.Null(UIPublic.instance);

        Program.Run("call MainMenuGameControl setState CareerUI");
        Assert.Null(UIHomePage.instance);
        Assert.NotNull(UICareerMode.instance);
        Assert.NotNull(UIPublic.instance);

        Program.Run("call MainMenuGameControl setState SelectMoto");
        Assert.Null(UICareerMode.instance);
        Assert.NotNull(UISelectMoto.instance);

        Program.Run("call MainMenuGameControl setState QuickStart");
        Assert.Null(UISelectMoto.instance);
        Assert.NotNull(UIQuickStart.instance);
        Assert.Equal(UIControlInMainMenu.instance.transform, UIQuickStart.instance.transform.parent);
        Assert.Equal(GameState.QuickStart, GlobalData.gameState);

        Program.Run("call MainMenuGameControl setState HomePage");
        Assert.Null(UIQuickStart.instance);
        Assert.Null(UIPublic.instance);
        Assert.NotNull(UIHomePage.instance);
    }
}
