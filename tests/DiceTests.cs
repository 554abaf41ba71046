using Xunit;

/// <summary>
/// The dice scene, cubos, driven through the example's host.
/// </summary>
public class DiceTests
{
    [Fact]
    public void WithoutSavedSetsTheWarningIsShown()
    {
        Phone.New();
        string screen = Host.Open("cubos");
        Assert.Contains("text WordsBuilder.warning \"YOU DON'T HAVE CUSTOM DICES\" 134", screen);
    }
}
