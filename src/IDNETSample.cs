/*
 * IDNETSample is a test IMGUI panel whose buttons drive the IDNET object: each press looks up the
 * GameObject named "IDNET" and calls one of its public methods by name through SendMessage. That
 * object must exist when a button is pressed. The retrieved value shown in the panel is read back
 * from PlayerPrefs "value", which IDNET writes after a retrieve.
 */
using UnityEngine;

public class IDNETSample : MonoBehaviour {

    private GameObject IDNETObject;
    private string Submitkey = string.Empty;
    private string Submitvalue = string.Empty;
    private string Retrievekey = string.Empty;
    private string RemoveKey = string.Empty;
    private string PostScore = "0";

	void Awake () {
        
	}


    private void OnGUI()
    {

        GUI.Box(new Rect(10, 10, 120, 400), "IDNET");
        if (GUI.Button(new Rect(20, 40, 100, 20), "Login"))
        {

            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("login");
        }
        if (GUI.Button(new Rect(20, 70, 100, 20), "Register"))
        {

            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("register");
        }

        GUI.Label(new Rect(10, 85, 70, 20), "SubmitKey");
        GUI.Label(new Rect(85, 85, 40, 20), "data");
        Submitkey = GUI.TextField(new Rect(20, 100, 50, 20), Submitkey);
        Submitvalue = GUI.TextField(new Rect(80, 100, 40, 20), Submitvalue);
        if (GUI.Button(new Rect(10, 130, 120, 20), "Submit Key-data"))
        {
            // Key first, then value, the order IDNET.submit reads.
            string[] keyvalue = { Submitkey, Submitvalue };
            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("submit", keyvalue);
        }



        GUI.Label(new Rect(37, 145, 100, 20), "Retrieve-key");
        Retrievekey = GUI.TextField(new Rect(20, 160, 100, 20), Retrievekey);
        if (GUI.Button(new Rect(20, 190, 100, 20), "Retrieve Value"))
        {
            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("retrieve", Retrievekey);
        }

        // Shows the last retrieved value, stored unquoted by IDNET's retrieve handling.
        GUI.Box(new Rect(20, 210, 100, 20), PlayerPrefs.GetString("value"));



        GUI.Label(new Rect(37, 225, 100, 20), "Remove-key");
        RemoveKey = GUI.TextField(new Rect(20, 240, 100, 20), RemoveKey);
        if (GUI.Button(new Rect(20, 270, 100, 20), "Remove Key"))
        {
            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("remove", RemoveKey);
        }

        GUI.Label(new Rect(50, 285, 100, 20), "Score");

        PostScore = GUI.TextField(new Rect(20, 300, 100, 20), PostScore);
        if (GUI.Button(new Rect(20, 330, 100, 20), "Post Score"))
        {

            // int.Parse throws FormatException if the score field is not a whole number.
            int score = int.Parse(PostScore);
            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("postscore", score);
        }
        if (GUI.Button(new Rect(20, 360, 100, 20), "Leaderboard"))
        {

            IDNETObject = GameObject.Find("IDNET");
            IDNETObject.SendMessage("leaderboard");
        }


    }
    // Update is called once per frame
    void Update()
    {

    }

}
