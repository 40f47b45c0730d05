/*
 * Checks the menu's behaviour by driving the scene through Play. Covered are control-scheme
 * toggles, the guest score's count-up, the level editor's list commands, back buttons, logo links
 * and the Register & Submit switch to the login form. The checks read game state directly:
 * InputManager, MenuText labels, Scene.LevelData, pieces found by FindObjectsOfType, and the
 * Engine.Drawn records of the last frame. The constructor reloads the scene, so each test starts
 * from the built scene.
 */
using System.Linq;
using MoreGamers;
using UnityEngine;
using Xunit;

public class MenuTests
{
    public MenuTests()
    {
        Play.Load();
    }

    [Fact]
    public void ClickingAControlSchemeSelectsItAndKeepsOnlyItOn()
    {
        Play.Run("activate Options", "click Tilt");
        Assert.Equal(ControlType.Tilt, InputManager.I.ControlType);
        // Among the drawn toggles, only the chosen scheme is on.
        Assert.Equal(new[] { "Tilt" }, Engine.Drawn.Where(d => d.Kind == "Toggle" && d.On).Select(d => d.Text));

        // Clicking the selected toggle again leaves it selected: it is not switched off.
        Play.Run("click Tilt");
        Assert.Equal(ControlType.Tilt, InputManager.I.ControlType);
        Assert.Equal(new[] { "Tilt" }, Engine.Drawn.Where(d => d.Kind == "Toggle" && d.On).Select(d => d.Text));
    }

    [Fact]
    public void GuestScoreCountsUpToTheTotal()
    {
        // The label is taken before activation, so the same component is read across every later
        // frame.
        MenuText label = GuestScoreScreen.I.GetComponent<MenuText>();
        Play.Run("activate GuestScore", "score 1000", "wait 1");
        int shown = int.Parse(label.Text);
        // One second in, the count sits strictly between zero and the total. It keeps rising, and
        // by ten seconds in all it reaches 1000 exactly.
        Assert.InRange(shown, 1, 999);
        Play.Run("wait 1");
        Assert.True(int.Parse(label.Text) > shown);
        Play.Run("wait 8");
        Assert.Equal("1000", label.Text);

        Play.Run("score 0");
        // A zero score is shown as three zeros, not as "0".
        Assert.Equal("000", label.Text);
    }

    [Fact]
    public void LevelListCreatesSwapsDeletesAndLoadsPieces()
    {
        ImlLevelEditorData data = Scene.LevelData;
        string[] Pieces() => Object.FindObjectsOfType<ImlMapEditorPiece>().Select(p => p.name + " " + p.transform.position.x).ToArray();

        // After two new levels the list holds 1, 2 and 3. Swapping indexes 0 and 1 reorders the
        // list, but the current level stays "1".
        Play.Run("level new", "level new", "level swap 0 1");
        Assert.Equal(new[] { "2", "1", "3" }, data.Levels.Select(l => l.Name));
        Assert.Equal("1", data.CurrentLevel.Name);

        Play.Run("level load 2");
        // Each piece is listed by name and x position. Clones carry the "(Clone)" suffix that
        // Instantiate adds.
        Assert.Equal(new[] { "Block(Clone) 0", "Block(Clone) 1", "Ramp(Clone) 2" }, Pieces());

        Play.Run("level load 9");
        Assert.Equal("3", data.CurrentLevel.Name);
        Assert.Empty(Pieces());

        Play.Run("level delete", "level reload");
        Assert.Equal(new[] { "2", "1" }, data.Levels.Select(l => l.Name));
        Assert.Equal("1", data.CurrentLevel.Name);
        Assert.Equal(3, Pieces().Length);

        // In a freshly loaded scene a single delete empties the level list.
        Play.Load();
        Play.Run("level delete");
        Assert.Empty(Scene.LevelData.Levels);
    }

    [Theory]
    [InlineData("Options", "Main")]
    [InlineData("GuestScore", "Main")]
    [InlineData("ScoreScreenIdNet", "GuestScore")]
    public void BackReturnsToThePreviousScreen(string screen, string previous)
    {
        Play.Run("activate " + screen, "click Back");
        Assert.False(Play.Active(screen));
        Assert.True(Play.Active(previous));
    }

    [Fact]
    public void BackWithoutPreviousScreenReturnsToMain()
    {
        // With PreviousMenuScreen cleared, Back falls back to the Main screen.
        GameObject.Find("ScoreScreenIdNet Back").GetComponent<MenuBackButton>().PreviousMenuScreen = null;
        Play.Run("activate ScoreScreenIdNet", "click Back");
        Assert.False(Play.Active("ScoreScreenIdNet"));
        Assert.True(Play.Active("Main"));
    }

    [Fact]
    public void LogoButtonsOpenTheirSitesUnlessTheMenuIsLoading()
    {
        // The click sound is printed before the URL is opened.
        Assert.Contains("PlayOneShot click\nOpenURL https://www.y8.com", Play.Run("click Y8"));
        Assert.Contains("OpenURL https://www.id.net", Play.Run("click IDNET"));

        Scene.Menu.Loading = true;
        // While the menu is loading, a click prints nothing at all, not even the click sound.
        Assert.Equal(string.Empty, Play.Run("click Y8"));
    }

    [Fact]
    public void RegisterAndSubmitOpensTheLoginFormInPlaceOfTheScore()
    {
        Play.Run("activate GuestScore", "click Register & Submit");
        Assert.False(Play.Active("GuestScore"));
        Assert.True(Play.Shows("LOGIN"));

        Play.Run("click Close");
        Assert.True(Play.Active("GuestScore"));
        Assert.False(Play.Shows("LOGIN"));
    }
}
