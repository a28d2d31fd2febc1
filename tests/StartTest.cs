using Xunit;

public class StartTest : GameTest
{
    [Fact]
    public void StartShowsTheMoneyOfANewGame()
    {
        Assert.Same(Find("UI Root"), UIManager.uiRoot);
        // A new game starts with 1000 coins, 100 fire coins and 30 pieces.
        Assert.Equal(new[] { "1000", "100", "30" }, new[] { Text("coin"), Text("diamond"), Text("weaponpiece") });
    }
}
