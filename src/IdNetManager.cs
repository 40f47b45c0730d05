using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's side of id.net: starts IDNET, opens its login form for a screen, posts the score
/// once logged in and shows the leaderboard.
/// </summary>
public class IdNetManager : ALRORIOSingleton<IdNetManager>
{
    public string AppId;
    public Menu Menu;
    public MenuText LeaderBoardText;

    GameObject screen;
    string menuName;

    public List<IdNetUser> LeaderBoard { get; private set; }

    void Start()
    {
        IDNET.Instance().init(gameObject, AppId);
        SendToIdNet("autologinIDNET");
    }

    static void SendToIdNet(string methodName, object value = null)
    {
        GameObject.Find("IDNET").SendMessage(methodName, value);
    }

    public void OpenLoginDialog(GameObject screen, string menuName)
    {
        this.screen = screen;
        this.menuName = menuName;
        screen.GetComponent<MenuScreen>().Active = false;
        SendToIdNet("login");
    }

    public void LoginSuccessfull()
    {
        Menu.Activate(menuName);
        SendToIdNet("postscore", ReferenceManager.I.scoreSystem.roundScore);
    }

    /// <summary>
    /// The login form was closed: the screen it was opened from comes back, if any.
    /// </summary>
    public void LoginUnsuccessfull()
    {
        if (screen != null)
        {
            screen.GetComponent<MenuScreen>().Active = true;
        }
    }

    public void LoadLeaderBoardList()
    {
        SendToIdNet("leaderboard");
    }

    /// <summary>
    /// Keeps the list and shows a line a user; a null list (the request failed) shows none.
    /// </summary>
    public void LoadLeaderBoardRequestFinished(List<IdNetUser> users, bool failed)
    {
        LoadLeaderBoardRequestFinishedFetch(users, failed);
        LeaderBoardText.Text = string.Empty;
        foreach (IdNetUser user in users ?? new List<IdNetUser>())
        {
            LeaderBoardText.Text += (user.Position + 1) + ". " + user.NickName + "  " + user.Score + "  " + user.Date + "\n";
        }
    }

    public void LoadLeaderBoardRequestFinishedFetch(List<IdNetUser> users, bool failed)
    {
        LeaderBoard = users;
    }

    /// <summary>
    /// Stores the value under its key; level_count is the player's reached level.
    /// </summary>
    public void DataRetrieved(string key, string value, bool autoLogin)
    {
        PlayerPrefs.SetString(key, value);
    }
}
