// The host's part: builds in code the scene a Unity scene file would hold. Art is a blank
// placeholder texture.
using MoreGamers;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Set by Build; Host reads both for its activate and level commands.
    /// </summary>
    public static Menu Menu;
    public static ImlLevelEditorData LevelData;

    /// <summary>
    /// Loads the scene anew; DontDestroyOnLoad objects (IDNET) stay. The IDNET prefab talks to
    /// the id.net service at that address.
    /// </summary>
    public static void Build(string idNetAddress)
    {
        // Clears everything but DontDestroyOnLoad objects before the new ones are made.
        Engine.LoadScene();
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<InputManager>();
        ScoreSystem scoreSystem = managers.AddComponent<ScoreSystem>();
        managers.AddComponent<ReferenceManager>().scoreSystem = scoreSystem;
        // SoundManager.PlayClick looks this AudioSource up on the same object.
        managers.AddComponent<AudioSource>();
        managers.AddComponent<SoundManager>().Click = new AudioClip { name = "click" };
        managers.AddComponent<LinkManager>();

        // IdNetManager reaches this object through GameObject.Find("IDNET") and SendMessage.
        IDNET idnet = Resources.CreatePrefab("IDNET").AddComponent<IDNET>();
        idnet.CloseButtonTexture = Blank("Close");
        idnet.logo = Blank("id.net");
        idnet.LoadingBar = Blank("Loading");
        idnet.ResponseImage = Blank("Response");
        idnet.API_URL = idNetAddress + "api/user_data/";
        // Ends at client_id=, the query parameter the server's leaderboard route reads.
        idnet.Leaderboard_API_URL = idNetAddress + "api/v1/json/leaderboard?client_id=";
        idnet.PostScore_API_URL = idNetAddress + "api/";

        // Menu must exist before AddScreen, which parents each screen to it.
        Menu = new GameObject("Menu").AddComponent<Menu>();
        // Only Main starts Active; the other screens draw nothing until activated.
        GameObject main = AddScreen("Main", true);
        Button<MenuLogoLinkButton>(main, "Y8", new Rect(300, 500, 150, 60)).MenuLogoType = MenuLogoLinkButton.LogoType.Y8;
        Button<MenuLogoLinkButton>(main, "IDNET", new Rect(500, 500, 150, 60)).MenuLogoType = MenuLogoLinkButton.LogoType.IDNET;

        GameObject options = AddScreen("Options", false);
        options.AddComponent<OptionsScreen>();
        // The object is named "Options Wheel"; Text is the toggle's label.
        Control<ControlerWheelToggle>(options, "Wheel", new Rect(300, 200, 200, 40)).Text = "Wheel";
        Control<ControlerTiltToggle>(options, "Tilt", new Rect(300, 250, 200, 40)).Text = "Tilt";
        Control<ControlerCursorToggle>(options, "Cursor", new Rect(300, 300, 200, 40)).Text = "Cursor";
        Button<MenuBackButton>(options, "Back", new Rect(300, 400, 150, 50));

        GameObject guestScore = AddScreen("GuestScore", false);
        guestScore.AddComponent<GuestScoreScreen>();
        guestScore.AddComponent<MenuText>().Position = new Rect(400, 150, 200, 60);
        Button<MenuRegisterAndSubmitButton>(guestScore, "Register & Submit", new Rect(300, 300, 360, 60));
        Button<MenuBackButton>(guestScore, "Back", new Rect(300, 400, 150, 50));
        Button<MenuExitButton>(guestScore, "Exit", new Rect(500, 400, 150, 50));

        GameObject scoreScreenIdNet = AddScreen("ScoreScreenIdNet", false);
        MenuText leaderBoard = Control<MenuText>(scoreScreenIdNet, "LeaderBoard", new Rect(300, 100, 400, 300));
        Button<MenuBackButton>(scoreScreenIdNet, "Back", new Rect(300, 450, 150, 50)).PreviousMenuScreen = guestScore.GetComponent<MenuScreen>();

        // Added after the screens so Menu and LeaderBoardText are set before its Start, which the
        // first Frame calls and which inits IDNET and asks for auto-login.
        IdNetManager idNetManager = managers.AddComponent<IdNetManager>();
        idNetManager.AppId = "example-app";
        idNetManager.Menu = Menu;
        idNetManager.LeaderBoardText = leaderBoard;
        new GameObject("IDNETSample").AddComponent<IDNETSample>();

        LevelData = new ImlLevelEditorData();
        // List order gives the prefab indices that pieces use: Block 0, Ramp 1.
        LevelData.MapPrefabs.Add(Resources.CreatePrefab("Block"));
        LevelData.MapPrefabs.Add(Resources.CreatePrefab("Ramp"));
        // Level "1" holds two blocks at x 0 and 1 and a ramp at x 2.
        Level saved = new Level("1");
        saved.Pieces.Add(new Level.Piece { Prefab = 0, Position = new Vector3(0, 0, 0) });
        saved.Pieces.Add(new Level.Piece { Prefab = 0, Position = new Vector3(1, 0, 0) });
        saved.Pieces.Add(new Level.Piece { Prefab = 1, Position = new Vector3(2, 0, 0) });
        LevelData.Levels.Add(saved);
    }

    static Texture2D Blank(string name)
    {
        // A 1-by-1 texture; its name is what the GUI stub records for it.
        return new Texture2D(1, 1) { name = name };
    }

    static GameObject AddScreen(string name, bool active)
    {
        GameObject screen = new GameObject(name);
        screen.transform.parent = Menu.transform;
        screen.AddComponent<MenuScreen>().Active = active;
        return screen;
    }

    static T Control<T>(GameObject screen, string name, Rect position) where T : MenuControl, new()
    {
        // Object names join screen and control, as "GuestScore Exit".
        GameObject control = new GameObject(screen.name + " " + name);
        control.transform.parent = screen.transform;
        T component = control.AddComponent<T>();
        component.Position = position;
        return component;
    }

    static T Button<T>(GameObject screen, string text, Rect position) where T : MenuButton, new()
    {
        // A button's object name is its text, so "Register & Submit" gives "GuestScore Register &
        // Submit".
        T button = Control<T>(screen, text, position);
        button.Text = text;
        return button;
    }
}
