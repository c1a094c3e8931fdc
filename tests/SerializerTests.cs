/*
 * Round-trips a list of AIBoard objects through an XML file and checks that the cells, moves,
 * order, turn and scores come back. The assembly attribute below runs all tests one at a time,
 * since SceneTest resets static fields and PlayerPrefs.path, which every test shares.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SerializerTests {
    [Fact]
    public void WritesBoardsAndReadsThemBack() {
        AIBoard first = new AIBoard();
        first.toPlayed(4);
        first.toPlayed(0);
        first.toPlayed(8);
        first.scoreO = 9;
        first.scoreX = 2;
        first.rank = 9;
        List<AIBoard> boards = new List<AIBoard> { first, new AIBoard() };
        string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        Assert.True(UnityXMLSerializer.SerializeToXMLFile<List<AIBoard>>(file, boards));
        List<AIBoard> read = UnityXMLSerializer.DeserializeFromXMLFile<List<AIBoard>>(file);

        Assert.Equal(2, read.Count);
        Assert.Equal(first.player, read[0].player);
        Assert.Equal(first.move, read[0].move);
        Assert.Equal((3, false, 9, 2, 9), (read[0].order, read[0].turn, read[0].scoreO, read[0].scoreX, read[0].rank));
        Assert.Equal(new int[9], read[1].player);
        // A file that does not exist reads back as null.
        Assert.Null(UnityXMLSerializer.DeserializeFromXMLFile<List<AIBoard>>(file + ".missing"));
        File.Delete(file);
    }
}
