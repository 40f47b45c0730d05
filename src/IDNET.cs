/*
 * IDNET is a persistent MonoBehaviour that talks to a remote account web API for login,
 * registration, per-key data storage, score posting and leaderboards, and draws its own IMGUI
 * login and register dialog. Each public request method builds a JSON body, starts a WWW request
 * and hands it to the WaitForRequest coroutine, which parses the reply by action name and reports
 * to IdNetManager.I, mostly through a 1.4 second Invoke. The session key, email, nickname and pid
 * are kept in PlayerPrefs still wrapped in JSON quotes, so every reader strips the first and last
 * character. OnGUI only reads the IDNETEnabler, GUIEnabler, LoadingEnabler and OutputEnabler
 * fields that the requests and delayed callbacks set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using SimpleJSON;

public class IDNET : MonoBehaviour {

    private static IDNET _instance;
    /// <summary>
    /// Static, so Awake lets only the first IDNET to wake survive scene loads; any later one
    /// destroys its own GameObject.
    /// </summary>
    private static bool _instanceFound;
    /// <summary>
    /// Text drawn in the output panel while OutputEnabler is 1.
    /// </summary>
    private string response = string.Empty;

    /// <summary>
    /// Prefix for the login, register, retrieve, remove, submit and autologin endpoints, each
    /// appended by name.
    /// </summary>
    public string API_URL = "https://www.id.net/api/user_data/";
    /// <summary>
    /// app_id is appended directly, so this must end with the query parameter's equals sign.
    /// </summary>
    public string Leaderboard_API_URL = "https://www.id.net/api/v1/json/leaderboard?client_id=";
    /// <summary>
    /// Only used with "score.json" appended, in postscore.
    /// </summary>
    public string PostScore_API_URL = "https://www.id.net/api/";
    /// <summary>
    /// 0 draws the login form, 1 draws the register form; other values draw neither.
    /// </summary>
    private int GUIEnabler;
    /// <summary>
    /// Set to 1 while WaitForRequest polls a request and to 2 once it completes; the spinner is
    /// drawn only while it is 1.
    /// </summary>
    private int LoadingEnabler;
    /// <summary>
    /// 1 draws the response panel; the delayed Disable and LoginSuccessfull callbacks set it to 2
    /// to hide it.
    /// </summary>
    private int OutputEnabler;

    /// <summary>
    /// Both are overwritten at the start of every OnGUI call, so these initial values only matter
    /// before the first GUI pass.
    /// </summary>
    public float midX = Screen.currentResolution.width / 2;
    public float midY = Screen.currentResolution.width / 2;

    public GUIStyle statusStyle;
    public GUIStyle loginButStyle;
    public GUIStyle linkStyle;
    public Texture2D CloseButtonTexture;
    public Texture LoadingBar;
    public Texture ResponseImage;
    public GUISkin IdnetSkin;
    public Texture logo;
    private string status = string.Empty;
    private string loginEmail = string.Empty;
    private string loginPassword = string.Empty;
    private string registerEmail = string.Empty;
    private string registerPassword = string.Empty;
    private string nickname = string.Empty;
    /// <summary>
    /// Master switch for OnGUI: while false nothing at all is drawn.
    /// </summary>
    private bool IDNETEnabler;
    /// <summary>
    /// True from a successful autologin until the reply to its level_count retrieve, so
    /// IdNetManager can tell that value came from an autologin.
    /// </summary>
    private bool autoLoginEnabled;
    private string autologinstring = string.Empty;
    /// <summary>
    /// Static credentials for loginLeaderBoardAPI, kept apart from the fields typed into the login
    /// form.
    /// </summary>
    public static string leaderBoardEmail, leaderBoardPassword;


    /* Leaderboard data */
    private List<IdNetUser> idNetUsers;
    /// <summary>
    /// Set true when the last leaderboard or score request failed and false when a leaderboard list
    /// was parsed.
    /// </summary>
    private bool failed;

	/// <summary>
	/// Static, so the value set through init is seen by every instance, including the one init
	/// instantiates.
	/// </summary>
	public static string app_id = string.Empty;

    public static IDNET Instance()
    {
        if (_instance == null)
            _instance = new IDNET();
        return _instance;
    }

    /// <summary>
    /// Keeps the first instance alive across scene loads via DontDestroyOnLoad; the flag is never
    /// cleared, so later copies are always destroyed.
    /// </summary>
    void Awake()
    {
		
        if (_instanceFound)
        {
            Destroy(gameObject);
            return;
        }
        _instanceFound = true;
        DontDestroyOnLoad(this);
    }
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Instantiates the "IDNET" prefab from Resources and names it "IDNET", the name that the page
    /// script's SendMessage and GameObject.Find rely on.
    /// </summary>
    public void init(GameObject idNetManager,string appid) {
		app_id = appid;
      GameObject IDNETManager = Instantiate(Resources.Load("IDNET")) as GameObject;
        IDNETManager.transform.position = new Vector3(0,0,0);
        IDNETManager.transform.localScale = new Vector3(1,1,1);
        IDNETManager.gameObject.name = "IDNET";
    

	}
    /// <summary>
    /// Injects the autologin script when either the session key or the FIRST_LAUNCH flag is
    /// missing; otherwise it just pre-fills the login email from PlayerPrefs.
    /// </summary>
    void autologinIDNET() {
        if (!PlayerPrefs.HasKey("sessionKey") || !PlayerPrefs.HasKey("FIRST_LAUNCH") )
        {
			// Defines a global idnet_autologin callback and adds a script tag whose src is the
			// autologin endpoint with callback=idnet_autologin, so the reply object is sent back
			// as a JSON string to this object's autologin method.
			string eval = "function idnet_autologin(object){\r\n\t      u.getUnity().SendMessage('IDNET', 'autologin', JSON.stringify(object));\r\n\t    }\r\n\t\t  var js = document.createElement('script');\njs.src ='" + API_URL + "autologin?callback=idnet_autologin&app_id=" + app_id+"';\nvar first = document.getElementsByTagName('script')[0];\nfirst.parentNode.insertBefore(js, first);\n";
			Application.ExternalEval(eval);
            // Set before any reply arrives, but a launch with no stored sessionKey still takes
            // this branch again.
            PlayerPrefs.SetInt("FIRST_LAUNCH", 0);
        }
        else {
            string value = PlayerPrefs.GetString("email");
            value = value.Remove(0, 1);
            value = value.Remove(value.Length - 1, 1);
            loginEmail = value;
        }
    }

    /// <summary>
    /// Receives the autologin reply from the page; on success it stores the session fields, fills
    /// the login email and requests level_count with autoLoginEnabled set.
    /// </summary>
    void autologin(string response_autologin)
    {

        if (response_autologin != null)
        {
            autologinstring = response_autologin;
            JSONObject autologinjsonObject = new JSONObject(autologinstring);
            // Only the first key is inspected; a reply whose first key is "error" is ignored with
            // no callback to IdNetManager.
            if (!autologinjsonObject.keys[0].Equals("error"))
            {
                // Only the session fields are written; the game's own keys are kept.
                PlayerPrefs.SetInt("FIRST_LAUNCH", 0);
                PlayerPrefs.SetString("sessionKey", autologinjsonObject["sessionKey"].ToString());
                PlayerPrefs.SetString("email", autologinjsonObject["user"]["email"].ToString());
                PlayerPrefs.SetString("nickname", autologinjsonObject["user"]["nickname"].ToString());
                PlayerPrefs.SetString("pid", autologinjsonObject["user"]["pid"].ToString());
                string EmailValue = PlayerPrefs.GetString("email");
                EmailValue = EmailValue.Remove(0, 1);
                EmailValue = EmailValue.Remove(EmailValue.Length - 1, 1);
                loginEmail = EmailValue;
                autoLoginEnabled = true;
                retrieve("level_count");
            }
        }
	


    }

    void Update()
    {
	}

    void OnGUI()
    {
        // Centre recomputed every GUI pass so the dialog follows resolution changes; the 100-pixel
        // shift offsets the dialog's layout.
        midX = Screen.width / 2 - 100; midY = Screen.height / 2;

        if (IDNETEnabler)
        {
            if (GUIEnabler == 0)
            {


                GUI.skin = IdnetSkin;
                GUI.skin.settings.cursorColor = Color.black;


                GUI.Box(new Rect(midX - 60, midY - 135, 310, 220), "Login");

                GUI.Label(new Rect(midX - 150, midY - 95, 300, 20), status, statusStyle);
                GUI.Label(new Rect(midX - 40, midY - 65, 95, 22), "Email");
                GUI.Label(new Rect(midX - 40, midY - 35, 95, 22), "Password");


                loginEmail = GUI.TextField(new Rect(midX + 40, midY - 65, 170, 22), loginEmail);
                // "*"[0] is the char '*', used as the password mask.
                loginPassword = GUI.PasswordField(new Rect(midX + 40, midY - 35, 170, 22), loginPassword, "*"[0]);

                if (GUI.Button(new Rect(midX + 40, midY - 5, 170, 30), "LOGIN", loginButStyle))
                {
                    loginAPI();

                }

                // Closing the login form hides the dialog and leaves GUIEnabler at 1, so the next
                // show without login() opens the register form.
                if (GUI.Button(new Rect(midX + 220, midY - 132, 25, 25), CloseButtonTexture, GUIStyle.none))
                {
                    IDNETEnabler = false;
                    GUIEnabler = 1;
                    IdNetManager.I.LoginUnsuccessfull();

                }

                if (GUI.Button(new Rect(midX + 40, midY + 30, 80, 18), "Forgot Password?", linkStyle))
                {
                    Application.OpenURL("https://www.id.net/accounts/password/new");

                }


                GUI.Label(new Rect(midX - 25, midY + 45, 150, 20), "Don't have an account?");

                if (GUI.Button(new Rect(midX + 120, midY + 48, 120, 15), "Create an Account", linkStyle))
                {

                    // Switches to the register form inside the same dialog without closing it.
                    GUIEnabler = 1;

                }
                if (GUI.Button(new Rect(midX + 200, midY + 65, 140, 30), logo, linkStyle))
                {

                    Application.OpenURL("https://www.id.net");

                }
            }
            else if (GUIEnabler == 1)
            {
                GUI.skin = IdnetSkin;
                GUI.skin.settings.cursorColor = Color.black;
                GUI.Box(new Rect(midX - 60, midY - 135, 310, 220), "Register Your Account");
                GUI.Label(new Rect(midX - 150, midY - 95, 300, 20), status, statusStyle);

                GUI.Label(new Rect(midX - 50, midY - 65, 95, 22), "Email");
                GUI.Label(new Rect(midX - 50, midY - 35, 95, 22), "Nick Name");
                GUI.Label(new Rect(midX - 50, midY - 5, 95, 22), "Password");

                registerEmail = GUI.TextField(new Rect(midX + 40, midY - 65, 170, 22), registerEmail);
                nickname = GUI.TextField(new Rect(midX + 40, midY - 35, 170, 22), nickname);
                registerPassword = GUI.PasswordField(new Rect(midX + 40, midY - 5, 170, 22), registerPassword, "*"[0]);


                if (GUI.Button(new Rect(midX + 40, midY + 25, 170, 30), "REGISTER", loginButStyle))
                {

                    registerapi();
                }


                // Closing the register form resets GUIEnabler to 0 so the dialog next opens on
                // login.
                if (GUI.Button(new Rect(midX + 220, midY - 132, 25, 25), CloseButtonTexture, GUIStyle.none))
                {
                    IDNETEnabler = false;
                    GUIEnabler = 0;
                    IdNetManager.I.LoginUnsuccessfull();

                }
                if (GUI.Button(new Rect(midX + 200, midY + 65, 140, 30), logo, linkStyle))
                {

                    Application.OpenURL("https://www.id.net");

                }
            }

            // Drawn on top of whichever form is showing, as the form checks above do not depend on
            // this flag.
            if (LoadingEnabler == 1)
            {

                GUI.Box(new Rect(midX + 70, midY - 100, 60, 60), LoadingBar, GUIStyle.none);
            }
            if (OutputEnabler == 1)
            {

                GUI.skin = IdnetSkin;



                // Changes the shared statusStyle itself, so the status label on both forms is also
                // white and 20 point afterwards.
                statusStyle.normal.textColor = Color.white;
                statusStyle.fontSize = 20;

                GUI.Box(new Rect(midX, midY - 100, 180, 180), ResponseImage, GUIStyle.none);
                GUI.Label(new Rect(midX + 40, midY - 100, 500, 500), "Response", statusStyle);

                GUI.Label(new Rect(midX + 10, midY - 70, 220, 220), response);
            }


        }
    }

    /// <summary>
    /// Polls the request each frame end, setting LoadingEnabler to 1 and then to 2 when progress
    /// reaches exactly 1, then dispatches on action; action_key marks a leaderboard login, the
    /// requested retrieve key or a leaderboard fetch.
    /// </summary>
    IEnumerator WaitForRequest(WWW www, string action, string action_key)
    {
        // wait until the download is done
        bool tDone = false;
        while (!tDone)
        {
            LoadingEnabler = 1;
            if (www.progress == 1)
            {
                LoadingEnabler = 2;
                tDone = true;
            }
            yield return new WaitForEndOfFrame();
        }



        // Yielding the WWW itself ensures it is finished before error and text are read.
        yield return www;
        if (www.error == null)
        {

            if (action == "login")
            {

                JSONObject loginjsonObject = new JSONObject(www.text);
                // A login made for the leaderboard does not open the response panel.
                if (!action_key.Equals("leaderboard"))
                {
                    OutputEnabler = 1;

                }

                if (loginjsonObject.keys[0].Equals("error"))
                {

                    response = loginjsonObject["error"].ToString() + ",Please\n try again";
                    Invoke("DisableOutputEnabler", 1.4f);
                    print("WWW Response Error " + loginjsonObject["error"].ToString());

                }
                else
                {

                    if (action_key.Equals("leaderboard"))
                    {

                        // Stored under its own key so the player's sessionKey is untouched, then
                        // the leaderboard is requested 1.4 seconds later.
                        PlayerPrefs.SetString("leaderBoardSessionKey", loginjsonObject["sessionKey"].ToString());
                        Invoke("leaderboardapi", 1.4f);
                    }
                    else
                    {

                        response = "Login Sucessfull";
                        // The delay keeps the success message on screen before LoginSuccessfull
                        // closes the dialog.
                        Invoke("LoginSuccessfull", 1.4f);
                        // Only the session fields are written; the game's own keys are kept.
                        PlayerPrefs.SetInt("FIRST_LAUNCH", 0);
                        PlayerPrefs.SetString("sessionKey", loginjsonObject["sessionKey"].ToString());
                        PlayerPrefs.SetString("email", loginjsonObject["user"]["email"].ToString());
                        PlayerPrefs.SetString("nickname", loginjsonObject["user"]["nickname"].ToString());
                        PlayerPrefs.SetString("pid", loginjsonObject["user"]["pid"].ToString());
                    }

                }
               


            }

            else if (action == "register")
            {

                JSONObject registerjsonObject = new JSONObject(www.text);
                OutputEnabler = 1;
                // StartsWith("err") counts any first key beginning with those letters as a
                // failure, such as "error" or "errors".
                if (registerjsonObject.keys[0].StartsWith("err"))
                {

                    response = "Registeration Failed,\nPlease check your details";
                    Invoke("DisableOutputEnabler", 1.4f);
                    print("WWW Response Error " + registerjsonObject[registerjsonObject.keys[0]].ToString());

                }
                else
                {

                    response = "Registeration Sucessfull";
                    // On success the panel hides and the dialog reopens on the login form.
                    Invoke("DisableOutputEnabler2", 1.4f);
                }
                
            }

            else if (action == "submit")
            {

                JSONObject submitjsonObject = new JSONObject(www.text);
                if (submitjsonObject.keys[0].Equals("error"))
                {


                    print("WWW Response Error " + submitjsonObject["error"].ToString());

                }
                else
                {

                    print(" Submit Success");
                }

            }

            else if (action == "retrieve")
            {

                JSONObject retrievejsonObject = new JSONObject(www.text);

                if (retrievejsonObject.keys[0].Equals("error"))
                {
                    // Only a failed level_count lookup is reported, with the default "1"; errors
                    // for other keys produce no callback.
                    if (action_key.Equals("level_count"))
                    {
                        IdNetManager.I.DataRetrieved(action_key, "1", autoLoginEnabled);
                        autoLoginEnabled = false;
                    }


                }
                else
                {
                    // The quoted value goes through PlayerPrefs "value" and is written back
                    // unquoted, e.g. "5" in quotes ends up as 5, which IDNETSample displays.
                    PlayerPrefs.SetString("value", retrievejsonObject["jsondata"].ToString());
                    string key = retrievejsonObject["key"].ToString();
                    key = key.Remove(0, 1);
                    key = key.Remove(key.Length - 1, 1);
                    string value = PlayerPrefs.GetString("value");
                    value = value.Remove(0, 1);
                    value = value.Remove(value.Length - 1, 1);
                    PlayerPrefs.SetString("value", value);

                    // Both branches report the value; only level_count clears autoLoginEnabled.
                    if (key.Equals("level_count"))
                    {
                        IdNetManager.I.DataRetrieved(key, value, autoLoginEnabled);
                        autoLoginEnabled = false;
                    }
                    else
                    {
                        IdNetManager.I.DataRetrieved(key, value, autoLoginEnabled);
                    }

                }

            }

            else if (action == "remove")
            {

                JSONObject removejsonObject = new JSONObject(www.text);

            }


            else if (action == "postscore")
            {

                JSONObject postscorejsonObject = new JSONObject(www.text);
                // Bare true or false bodies are matched before the parsed object's keys are
                // checked.
                if (www.text == "true")
                {

                    print("Score post successfull");
                    // After a successful post the leaderboard is reloaded through IdNetManager 1.4
                    // seconds later.
                    Invoke("HighScoreSubmitted", 1.4f);

                }
                else if (www.text == "false")
                {

                    print("Score can only be Numeric ");

                }
                else if (postscorejsonObject.keys[0].Equals("error"))
                {

                    print("WWW Response Error " + postscorejsonObject["error"].ToString());

                }


            }
            else if (action == "leaderboard")
            {

                JSONObject leaderboardjsonObject = new JSONObject(www.text);
                if (leaderboardjsonObject.keys[0].Equals("error"))
                {

                    print("WWW Response Error " + leaderboardjsonObject["error"].ToString());
                    Invoke("LoadLeaderBoardRequestFinished", 1.4f);
                    this.idNetUsers = null;
                    this.failed = true;

                }
                else
                {
                    // Local list, assigned to the field only after parsing; if the first key is
                    // not "data" it stays empty but still counts as success.
                    List<IdNetUser> idNetUsers = new List<IdNetUser>();
                    if (leaderboardjsonObject.keys[0].Equals("data"))
                    {
                        // PlayerPrefs keys are 1-based while Position is 0-based: entry i = 0
                        // writes User_1_id, User_1_nickname and User_1_score and gets Position 0.
                        for (int i = 0; i <= (leaderboardjsonObject["data"].Count - 1); i++)
                        {
                            PlayerPrefs.SetInt("leaderboard_count", leaderboardjsonObject["data"].Count);
                            PlayerPrefs.SetString("User_" + (i + 1) + "_id", leaderboardjsonObject["data"][i]["user"]["id"].ToString());
                            PlayerPrefs.SetString("User_" + (i + 1) + "_nickname", leaderboardjsonObject["data"][i]["user"]["nickname"].ToString());

                            PlayerPrefs.SetInt("User_" + (i + 1) + "_score", int.Parse(leaderboardjsonObject["data"][i]["score"].ToString()));
                            // updated_at is read as a number and taken as seconds since the Unix
                            // epoch.
                            int updatedAt = (int)leaderboardjsonObject["data"][i]["updated_at"].n;

                            DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                            // E.g. updatedAt 86400 gives 1970-01-02, formatted below as
                            // "1970-01-02".
                            date = date.AddSeconds(updatedAt);


                            IdNetUser idNetUser = new IdNetUser();

                            idNetUser.Position = i;
                            idNetUser.NickName = leaderboardjsonObject["data"][i]["user"]["nickname"].ToString();
                            // Strips the quotes that ToString keeps around the nickname.
                            idNetUser.NickName = idNetUser.NickName.Remove(0, 1);
                            idNetUser.NickName = idNetUser.NickName.Remove(idNetUser.NickName.Length - 1, 1);
                            idNetUser.Score = int.Parse(leaderboardjsonObject["data"][i]["score"].ToString());
                            idNetUser.Date = date.ToString("yyyy-MM-dd");
                            idNetUsers.Add(idNetUser);


                        }
                    }
                    // Storing the list to this
                    this.idNetUsers = idNetUsers;
                    this.failed = false;
                    // "fetch" comes from leaderboardfetch and selects the Fetch callback; any
                    // other key uses the normal one.
                    if (action_key.Equals("fetch"))
                    {
                        Invoke("LoadLeaderBoardRequestFinishedFetch", 1.4f);
                    }
                    else
                    {
                        Invoke("LoadLeaderBoardRequestFinished", 1.4f);
                    }
                }

            }




        }
        else
        {

            // Any transport error is reported as a host timeout, whatever the actual cause; a
            // failed score or leaderboard request still ends the leaderboard load, with no list.
            OutputEnabler = 1;

            Invoke("DisableOutputEnabler", 1.4f);
            response = "Host Timeout,Please \ncheck your internet \nconnection";
            if (action == "leaderboard" || action == "postscore")
            {
                this.idNetUsers = null;
                this.failed = true;
                Invoke("LoadLeaderBoardRequestFinished", 1.4f);
            }

        }

    }
    /// <summary>
    /// Hides the response panel only; the form underneath stays as it was.
    /// </summary>
    private void DisableOutputEnabler()
    {
        OutputEnabler = 2;

    }

    /// <summary>
    /// Used after a successful registration: hides the panel and reopens the dialog on the login
    /// form.
    /// </summary>
    private void DisableOutputEnabler2()
    {
        OutputEnabler = 2;
        GUIEnabler = 0;
        IDNETEnabler = true;

    }


    /// <summary>
    /// Runs 1.4 seconds after a successful login: closes the dialog, hides the panel and tells
    /// IdNetManager.
    /// </summary>
    private void LoginSuccessfull()
    {
        IDNETEnabler = false;
        OutputEnabler = 2;
        GUIEnabler = 1;
        IdNetManager.I.LoginSuccessfull();


    }

    /// <summary>
    /// Opens the dialog on the login form; register() does the same for the register form.
    /// </summary>
    public void login()
    {
        GUIEnabler = 0;
        IDNETEnabler = true;

    }

    public void register()
    {
        GUIEnabler = 1;
        IDNETEnabler = true;

    }

    /// <summary>
    /// Same as leaderboardapi: loads the leaderboard and reports through
    /// LoadLeaderBoardRequestFinished.
    /// </summary>
    public void leaderboard()
    {
        leaderboardapi();
    }

    /// <summary>
    /// Logs in with the static leaderboard credentials; the "leaderboard" action key makes the
    /// reply store leaderBoardSessionKey and chain leaderboardapi instead of showing the dialog
    /// result.
    /// </summary>
    public void loginLeaderBoardAPI()
    {
        String URL = API_URL + "login";
        JSONClass jsonParams = new JSONClass();
        jsonParams.Add("app_id", app_id);
        jsonParams.Add("login", leaderBoardEmail);
        jsonParams.Add("password", leaderBoardPassword);
        var data = Encoding.UTF8.GetBytes(jsonParams.ToString());
        Dictionary<string, string> Header = new Dictionary<string, string>();
        Header.Add("Content-Type", "application/json");
        WWW www = new WWW(URL, data, Header);

        StartCoroutine(WaitForRequest(www, "login", "leaderboard"));
    }

    /// <summary>
    /// Called from the LOGIN button with the fields typed into the form.
    /// </summary>
    public void loginAPI()
    {

        String URL = API_URL + "login";
        JSONClass jsonParams = new JSONClass();
        jsonParams.Add("app_id", app_id);
        jsonParams.Add("login", loginEmail);
        jsonParams.Add("password", loginPassword);
        var data = Encoding.UTF8.GetBytes(jsonParams.ToString());
        Dictionary<string, string> Header = new Dictionary<string, string>();
        Header.Add("Content-Type", "application/json");
        WWW www = new WWW(URL, data, Header);

        StartCoroutine(WaitForRequest(www, "login", string.Empty));


    }

    public void registerapi()
    {

        String URL = API_URL + "register";
        JSONClass jsonParams = new JSONClass();
        jsonParams.Add("app_id", app_id);
        jsonParams.Add("email", registerEmail);
        jsonParams.Add("nickname", nickname);
        jsonParams.Add("password", registerPassword);
        var data = Encoding.UTF8.GetBytes(jsonParams.ToString());
        Dictionary<string, string> Header = new Dictionary<string, string>();
        Header.Add("Content-Type", "application/json");
        WWW www = new WWW(URL, data, Header);
        StartCoroutine(WaitForRequest(www, "register", string.Empty));

    }

    /// <summary>
    /// Needs a stored sessionKey, sent without its quotes; the key is also passed as action_key so
    /// a failed level_count lookup can still report a default.
    /// </summary>
    public void retrieve(String key)
    {
        if (PlayerPrefs.HasKey("sessionKey"))
        {
            String URL = API_URL + "retrieve";
            JSONClass jsonParams = new JSONClass();
            string session = PlayerPrefs.GetString("sessionKey");
            session = session.Remove(0, 1);
            session = session.Remove(session.Length - 1, 1);
            jsonParams.Add("session", session);
            jsonParams.Add("key", key);
            var data = Encoding.UTF8.GetBytes(jsonParams.ToString());
            Dictionary<string, string> Header = new Dictionary<string, string>();
            Header.Add("Content-Type", "application/json");
            WWW www = new WWW(URL, data, Header);

            StartCoroutine(WaitForRequest(www, "retrieve", key));
        }
        else
        {

            print("you must Login to IDNET to retrieve the score");
        }

    }

    /// <summary>
    /// Same request shape as retrieve; the reply is parsed but no result is reported.
    /// </summary>
    public void remove(String key)
    {

        if (PlayerPrefs.HasKey("sessionKey"))
        {
            String URL = API_URL + "remove";
            JSONClass jsonParams = new JSONClass();
            string session = PlayerPrefs.GetString("sessionKey");
            session = session.Remove(0, 1);
            session = session.Remove(session.Length - 1, 1);
            jsonParams.Add("session", session);
            jsonParams.Add("key", key);
            var data = Encoding.UTF8.GetBytes(jsonParams.ToString());
            Dictionary<string, string> Header = new Dictionary<string, string>();
            Header.Add("Content-Type", "application/json");
            WWW www = new WWW(URL, data, Header);

            StartCoroutine(WaitForRequest(www, "remove", string.Empty));
        }
        else
        {

            print("you must Login to IDNET to REMOVE the DATA");
        }

    }

    /// <summary>
    /// Expects keyvalue[0] as the key and keyvalue[1] as the value, so the array needs at least two
    /// elements.
    /// </summary>
    public void submit(String[] keyvalue)
    {

        if (PlayerPrefs.HasKey("sessionKey"))
        {

            String URL = API_URL + "submit";
            JSONClass jsonParams = new JSONClass();
            string session = PlayerPrefs.GetString("sessionKey");
            session = session.Remove(0, 1);
            session = session.Remove(session.Length - 1, 1);
            jsonParams.Add("session", session);
            jsonParams.Add("key", keyvalue[0]);
            jsonParams.Add("value", keyvalue[1]);
            var data = Encoding.UTF8.GetBytes(jsonParams.ToString());

            Dictionary<string, string> Header = new Dictionary<string, string>();
            Header.Add("Content-Type", "application/json");
            WWW www = new WWW(URL, data, Header);

            StartCoroutine(WaitForRequest(www, "submit", string.Empty));
        }
        else
        {

            print("you must Login to IDNET to submit the score");
        }

    }
    /// <summary>
    /// The score is sent as a JSON number through JSONData; replies are handled under the
    /// "postscore" action.
    /// </summary>
    public void postscore(int score)
    {
        if (PlayerPrefs.HasKey("sessionKey"))
        {
            
            String URL = PostScore_API_URL + "score.json";
            JSONClass jsonParams = new JSONClass();
            string session = PlayerPrefs.GetString("sessionKey");
            session = session.Remove(0, 1);
            session = session.Remove(session.Length - 1, 1);
            jsonParams.Add("session", session);
            jsonParams.Add("score", new JSONData(score));
            var data = System.Text.Encoding.UTF8.GetBytes(jsonParams.ToString());
            Hashtable Header = new Hashtable();
            Header.Add("Content-Type", "application/json");
            WWW www = new WWW(URL, data, Header);
            StartCoroutine(WaitForRequest(www, "postscore", string.Empty));
        }
        else
        {
            print("you must Login to IDNET to submit the score");
        }
    }


    public void leaderboardfetch()
    {
        leaderBoardData(true);
    }


    public void leaderboardapi()
    {
        leaderBoardData(false);
    }




    /// <summary>
    /// This is a plain GET with no body or header; fetchDataOnly selects the Fetch callback.
    /// </summary>
    public void leaderBoardData(bool fetchDataOnly)
    {

        String URL = Leaderboard_API_URL + app_id;
        WWW www = new WWW(URL);
        if (fetchDataOnly)
        {
            StartCoroutine(WaitForRequest(www, "leaderboard", "fetch"));
        }
        else
        {
            StartCoroutine(WaitForRequest(www, "leaderboard", string.Empty));
        }

    }
    //-----------------------LEADER BOARD----------------------
	
    public void HighScoreSubmitted()
    {

        // Asks IdNetManager to reload the leaderboard after a score was accepted.
        IdNetManager.I.LoadLeaderBoardList();

    }
    public void LoadLeaderBoardRequestFinished()
    {
        // Passes the current list, which is null after a failed request.
        IdNetManager.I.LoadLeaderBoardRequestFinished(idNetUsers, false);
    }

    public void LoadLeaderBoardRequestFinishedFetch()
    {
        IdNetManager.I.LoadLeaderBoardRequestFinishedFetch(idNetUsers, false);
    }
}
