using System.Linq;
using Xunit;

public class PlayTests : SceneTest {
    [Fact]
    public void InARoundThatXStartsTheComputerBlocksXsLine() {
        ToGame("FirstMove/X", "PlayerO/Person", "type MinorBetQty 1", "type MajorBetPts 1", "type T3Pts 99");
        Run("Bet7", "Bet0", "Bet5", "Bet2", "Next", "Cell0", "Cell4", "Cell1");
        Run("Options", "PlayerO/Computer", "LevelO/3", "OK");
        Assert.Equal("XXOBOBBBB", Cells);
    }
}
