using UnityEngine;
using Xunit;

public class IdNetTests
{
    public IdNetTests()
    {
        Play.Load();
    }

    /// <summary>
    /// The login JSON's sessionKey is read through JSONObject, and Trim drops the surrounding quote
    /// marks its text carries. The pref stored at 513 still has those quotes.
    /// </summary>
    static string Session(string login)
    {
        return new JSONObject(login)["sessionKey"].ToString().Trim('"');
    }

    [Fact]
    public void RegistrationThroughThePanelReturnsToLoginAndRefusesATakenEmail()
    {
        // Each click at x 430 picks the next form field before the following type, in the order
        // email, nickname, password. The closing wait lets the service's reply reach the panel
        // before the check.
        string[] register = { "send IDNET login", "click Create an Account", "click 430 240", "type reg@example.com",
            "click 430 270", "type Reg", "click 430 300", "type pw", "click REGISTER", "wait 0.1" };
        Play.Run(register);
        Assert.True(Play.Shows("Registeration Sucessfull"));
        // After the wait the success message gives way to the login form.
        Play.Run("wait 1.5");
        Assert.True(Play.Shows("LOGIN"));

        // The same email is sent a second time, so the service refuses it and the failure text is
        // drawn.
        Play.Run(register);
        Assert.True(Play.Shows("Registeration Failed,\nPlease check your details"));
        Play.Run("wait 1.5", "click Close");
    }

    [Fact]
    public void LoginFromTheGuestScorePostsTheScoreShowsTheLeaderboardAndKeepsTheGamesPrefs()
    {
        // PlayerPrefs is one in-memory store for the whole run, so it is cleared first.
        // level_count is then seeded so that 470 can show a login leaves the game's own prefs in
        // place.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("level_count", "3");
        Play.SignUp("login@example.com", "Lena");
        Play.Run("activate GuestScore", "score 4321", "click Register & Submit", "click 430 240", "type login@example.com",
            "click 430 270", "type wrong", "click LOGIN", "wait 0.1");
        Assert.True(Play.Shows("\"Invalid login or password\",Please\n try again"));
        Assert.False(PlayerPrefs.HasKey("sessionKey"));

        // The wait clears the error. Only the password field is clicked and retyped, so the email
        // typed earlier is kept. The long wait covers the score post and the leaderboard load that
        // follow the login.
        Play.Run("wait 1.5", "click 430 270", "type pw", "click LOGIN", "wait 5");
        Assert.True(PlayerPrefs.HasKey("sessionKey"));
        Assert.Equal("\"login@example.com\"", PlayerPrefs.GetString("email"));
        Assert.True(Play.Active("ScoreScreenIdNet"));
        Assert.Contains("Lena  4321", IdNetManager.I.LeaderBoardText.Text);
        Assert.Equal("3", PlayerPrefs.GetString("level_count"));
    }

    [Fact]
    public void SavedDataIsSubmittedRetrievedAndRemovedThroughTheDebugPanel()
    {
        Play.Run("send IDNET autologin " + Play.SignUp("data@example.com", "Dana"), "wait 0.2");
        // The debug panel's key and value fields sit at (30,110) and (90,110). The panel's printed
        // output has to contain the submit result.
        Assert.Contains(" Submit Success", Play.Run("click 30 110", "type color", "click 90 110", "type red", "click Submit Key-data", "wait 0.2"));

        Play.Run("click 30 170", "type color", "click Retrieve Value", "wait 0.2");
        // A retrieve stores the value twice: under "value" and under the key's own name.
        Assert.Equal("red", PlayerPrefs.GetString("value"));
        Assert.Equal("red", PlayerPrefs.GetString("color"));

        // The local pref is set apart from the server's value. After the key is removed,
        // retrieving it again leaves "none" in place rather than writing anything over it.
        PlayerPrefs.SetString("color", "none");
        Play.Run("click 30 250", "type color", "click Remove Key", "wait 0.2", "click Retrieve Value", "wait 0.2");
        Assert.Equal("none", PlayerPrefs.GetString("color"));
    }

    [Fact]
    public void LeaderboardLoadsAfterItsOwnLoginAndFetchKeepsItUnshown()
    {
        string session = Session(Play.SignUp("board@example.com", "Bo"));
        Assert.Equal("true", Play.Post("api/score.json", "{\"session\":\"" + session + "\",\"score\":777}"));
        // These credentials are static on IDNET and set from the test. This lets
        // loginLeaderBoardAPI log in by itself, with no player session.
        IDNET.leaderBoardEmail = "board@example.com";
        IDNET.leaderBoardPassword = "pw";
        Play.Run("send IDNET loginLeaderBoardAPI", "wait 3");
        Assert.Contains("Bo  777", IdNetManager.I.LeaderBoardText.Text);
        Assert.Contains(IdNetManager.I.LeaderBoard, u => u.NickName == "Bo" && u.Score == 777);

        // A fresh scene still reaches the score posted above, because the server keeps it. The
        // fetch fills the list but leaves the drawn text empty.
        Play.Load();
        Play.Run("send IDNET leaderboardfetch", "wait 2");
        Assert.Contains(IdNetManager.I.LeaderBoard, u => u.NickName == "Bo");
        Assert.Equal(string.Empty, IdNetManager.I.LeaderBoardText.Text);
    }

    [Fact]
    public void AutologinStoresTheSessionAndRetrievesTheLevelCount()
    {
        PlayerPrefs.DeleteAll();
        Assert.Contains("js.src ='" + Play.Address + "api/user_data/autologin?callback=idnet_autologin&app_id=example-app'", Play.Load());

        string login = Play.SignUp("auto@example.com", "Al");
        Play.Run("send IDNET autologin " + login, "wait 0.2");
        Assert.Equal("\"" + Session(login) + "\"", PlayerPrefs.GetString("sessionKey"));
        // A new player gets level_count "1". Once the server's value is changed directly to 4, the
        // next autologin brings that value back.
        Assert.Equal("1", PlayerPrefs.GetString("level_count"));

        Play.Post("api/user_data/submit", "{\"session\":\"" + Session(login) + "\",\"key\":\"level_count\",\"value\":\"4\"}");
        Play.Run("send IDNET autologin " + login, "wait 0.2");
        Assert.Equal("4", PlayerPrefs.GetString("level_count"));
    }

    [Fact]
    public void RequestsWithTheServiceDownShowHostTimeoutAndEndTheLeaderboardLoad()
    {
        // The finally block restarts the server on the same Port. Play.Address is fixed for the
        // run, so later tests depend on that port.
        Play.Server.Stop();
        try
        {
            Play.Run("send IDNET login", "click LOGIN", "wait 0.1");
            Assert.True(Play.Shows("Host Timeout,Please \ncheck your internet \nconnection"));

            // The text is set to "stale" first, so the failed load is seen to clear it.
            IdNetManager.I.LeaderBoardText.Text = "stale";
            Play.Run("send IDNET leaderboard", "wait 2");
            Assert.Equal(string.Empty, IdNetManager.I.LeaderBoardText.Text);
        }
        finally
        {
            Play.Server.Start(Play.Port);
            Play.Run("wait 1.5", "click Close");
        }
    }
}
