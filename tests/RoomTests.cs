/*
 * Checks the room through Room.Run, sending the same command lines the host reads, and asserts on
 * the fields Room exposes and on the requested scene. xUnit builds a new RoomTests, and so a new
 * Room, for each test, and the Room constructor resets the static time, keys and scene. The walks
 * rely on the player moving 0.03 units a frame at 60 frames a second.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RoomTests
{
    /// <summary>
    /// 34 frames right reach x 1.02 beside the vase at 1, 67 reach 2.01 at the book and 100 reach
    /// 3.00 at the bottle, each within 0.5 units.
    /// </summary>
    const string ToVase = "RightArrow 34", ToBook = "RightArrow 67", ToBottle = "RightArrow 100";
    /// <summary>
    /// 34 frames left reach x -1.02 at the lion; 34 frames up reach y 1.02 at the doorway.
    /// </summary>
    const string ToLion = "LeftArrow 34", ToDoorway = "UpArrow 34";
    readonly Room room = new Room();

    [Fact]
    public void ArrowsWalkThePlayer()
    {
        room.Run("RightArrow 10");
        room.Run("UpArrow 5");
        // Ten frames at 1/60 s give 0.3, a speed of 1.8 units a second.
        Assert.Equal(0.3f, room.player.transform.position.x, 3);
        Assert.Equal(0.15f, room.player.transform.position.y, 3);
        // At 30 frames a second half the frames cover the same ground.
        Time.deltaTime = 1f / 30f;
        room.Run("RightArrow 5");
        Assert.Equal(0.6f, room.player.transform.position.x, 3);
    }

    [Fact]
    public void DownWinsOverUpOverLeftOverRight()
    {
        // Each line is one frame along one axis only: all four keys move y to -0.03, then up
        // returns it to 0, then left takes x to -0.03 and right is ignored.
        room.Run("UpArrow DownArrow LeftArrow RightArrow");
        room.Run("RightArrow LeftArrow UpArrow");
        room.Run("RightArrow LeftArrow");
        Assert.Equal(-0.03f, room.player.transform.position.x, 3);
        Assert.Equal(0f, room.player.transform.position.y, 3);
    }

    [Fact]
    public void PromptFollowsThePlayerInsideAnObject()
    {
        room.Run(ToVase);
        Assert.True(room.prompt.activeSelf);
        // The prompt is expected at the player's x and 0.25 units below the player.
        Assert.Equal(1.02f, room.prompt.transform.position.x, 3);
        Assert.Equal(-0.25f, room.prompt.transform.position.y, 3);
        // Back at x 0 the player is a unit from the vase, so the prompt hides.
        room.Run("LeftArrow 34");
        Assert.False(room.prompt.activeSelf);
    }

    [Fact]
    public void EachEAtTheLionShowsTheNextOfSevenTips()
    {
        room.Run(ToLion);
        foreach (string tip in new[] { "Primer comentario", "segundo comentario", "tercer comentario",
            "cuarto comentario", "quinto comentario", "sexto comentario", "septimo comentario" })
        {
            room.Run("E");
            Assert.Equal(tip, room.lionTips.text);
        }
    }

    [Fact]
    public void EighthEShowsTheFirstTipAgainAndEAfterLeavingShowsNone()
    {
        room.Run(ToLion);
        // Eight presses go once through the seven tips and wrap to the first.
        for (int i = 0; i < 8; i++)
        {
            room.Run("E");
        }
        Assert.Equal("Primer comentario", room.lionTips.text);
        // Back at x 0 the lion is out of reach, so the next E leaves the tip as it was.
        room.Run("RightArrow 34");
        room.Run("E");
        Assert.Equal("Primer comentario", room.lionTips.text);
    }

    [Fact]
    public void PanelTypesTheTextFShowsItAllAndCloseHidesIt()
    {
        room.Run(ToVase);
        room.Run("E");
        // A number alone runs that many frames with no key held, letting the text type on.
        room.Run("20");
        Assert.Equal(" My dr", room.dialog.dialogA.text);
        room.Run("F");
        Assert.EndsWith("TRY TO FIND THE SECRET MESSAGE ", room.dialog.dialogA.text);
        room.Run("close");
        Assert.False(room.panel.activeSelf);
    }

    [Fact]
    public void TypingStopsAtTheEndOfTheText()
    {
        room.Run("type society");
        // The 200 frames outlast the text, and the 20 more check nothing is added past its end.
        room.Run("200");
        room.Run("20");
        Assert.Equal("Tienes la primera palabra", room.dialog.dialogA.text);
    }

    [Fact]
    public void VaseBookAndBottleMoveAdvanceOnHideTheDoorAndAskForPuzzle()
    {
        // Trace: vase takes advance from 0 to 1, 33 frames right the book 1 to 2, back at the vase
        // 2 to 3, 66 frames right the bottle 3 to 4, 33 back the book 4 to 5.
        room.Run(ToVase);
        room.Run("E");
        room.Run("RightArrow 33");
        room.Run("E");
        room.Run("LeftArrow 33");
        room.Run("E");
        room.Run("RightArrow 66");
        room.Run("E");
        room.Run("LeftArrow 33");
        room.Run("E");
        Assert.Equal(5, room.items.advance);
        Assert.False(room.door.activeSelf);
        Assert.Null(SceneManager.requestedScene);
        // At 5 the book asks for Puzzle and leaves advance as it is.
        room.Run("E");
        Assert.Equal("Puzzle", SceneManager.requestedScene);
        Assert.Equal(5, room.items.advance);
    }

    [Theory]
    [InlineData(ToVase, 0, 1, null)]
    [InlineData(ToVase, 1, 1, "Puzzle")]
    [InlineData(ToVase, 2, 3, null)]
    [InlineData(ToVase, 3, 3, "Puzzle")]
    [InlineData(ToBook, 0, 0, null)]
    [InlineData(ToBook, 1, 2, null)]
    [InlineData(ToBook, 2, 2, "Puzzle")]
    [InlineData(ToBook, 4, 5, null)]
    [InlineData(ToBook, 5, 5, "Puzzle")]
    [InlineData(ToBottle, 2, 2, null)]
    [InlineData(ToBottle, 3, 4, null)]
    [InlineData(ToBottle, 4, 4, "Puzzle")]
    public void EachObjectsThresholdMovesAdvanceOnAndTheValueAboveItAsksForPuzzle(
        string walk, int advance, int after, string scene)
    {
        // The vase moves 0 and 2 on, the book 1 and 4, the bottle 3; one above each asks for
        // Puzzle, and 0 at the book or 2 at the bottle changes nothing though the panel opens.
        room.Run(walk);
        room.items.advance = advance;
        room.Run("E");
        Assert.True(room.panel.activeSelf);
        Assert.Equal(after, room.items.advance);
        Assert.Equal(scene, SceneManager.requestedScene);
    }

    [Fact]
    public void EAwayFromEveryObjectChangesNothing()
    {
        // The player starts a whole unit from the lion, the vase and the doorway, so E reaches
        // none of them.
        room.Run("E");
        Assert.Equal(0, room.items.advance);
        Assert.False(room.panel.activeSelf);
        Assert.Null(room.lionTips.text);
        Assert.Null(SceneManager.requestedScene);
    }

    [Fact]
    public void EHeldAtTheDoorwayAfterTypingInterestedAsksForSegundoCuarto()
    {
        room.Run("type interested");
        room.Run(ToDoorway);
        room.Run("E");
        Assert.Equal("SegundoCuarto", SceneManager.requestedScene);
    }

    [Fact]
    public void SocietyGivesOnlyTheFirstWordAndAWrongWordChangesNothing()
    {
        // A wrong word opens no panel and leaves canPass false.
        room.Run("type wrong");
        Assert.False(room.panel.activeSelf);
        Assert.False(room.doorway.canPass);
        room.Run("type society");
        room.Run("F");
        Assert.Equal("Tienes la primera palabra", room.dialog.dialogA.text);
        Assert.False(room.doorway.canPass);
    }

    [Fact]
    public void ActualRoomKeepsTheDoorwayShut()
    {
        // Both flags are set by hand: with actualRoom true, E at the doorway asks for no scene
        // though canPass is true.
        room.doorway.canPass = true;
        room.doorway.actualRoom = true;
        room.Run(ToDoorway);
        room.Run("E");
        Assert.Null(SceneManager.requestedScene);
    }

    [Fact]
    public void MenuButtonAsksForItsScene()
    {
        room.Run("scene Menu");
        Assert.Equal("Menu", SceneManager.requestedScene);
    }
}
