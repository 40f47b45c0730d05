/*
 * ImlLevelEditorData is a ScriptableObject asset that holds an ordered list of levels, the map
 * prefabs and the level currently being edited. CurrentLevelNum is derived every time from the
 * current level's position in the list, and the create, delete, load and swap methods keep
 * CurrentLevel pointing into that list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ImlLevelEditorData : ScriptableObject
{
	public const string VERSION = "1.2";

	[HideInInspector]
	public Level CurrentLevel;

	public List<Level> Levels = new List<Level>();

	public List<GameObject> MapPrefabs = new List<GameObject>();

    public int CurrentLevelNum {
        get {
            // IndexOf gives -1 when the current level is null or not in the list, which maps to 1.
            int i = Levels.IndexOf (this.CurrentLevel) + 1;
            return i == 0 ? 1 : i;
        }
    }

    public void LoadLevel (Level level)
    {
        CurrentLevel = level;
        CurrentLevel.Load (this);
    }

    public void CreateNewLevel ()
    {
        // Named by count, so after a deletion a new level can reuse an existing name.
        var level = new Level ((Levels.Count + 1).ToString());
        Levels.Add (level);
        Debug.Log ("Creating Level: " + level.Name);
        if (CurrentLevel == null)
        {
            CurrentLevel = Levels.First ();
        }
    }

    public void DeleteLevel ()
    {
        Debug.Log ("Deleting Level: " + Levels[CurrentLevelNum - 1].Name);
        Levels.RemoveAt (CurrentLevelNum - 1);
        // After deleting, the last level becomes current, or null once the list is empty.
        CurrentLevel = Levels.LastOrDefault ();
    }

    internal void LoadLevel (int levelNum)
    {
        // Converts 1-based to 0-based; out-of-range numbers, e.g. 0 or Count + 1, fall back to the
        // last level.
        if (--levelNum < 0 || levelNum >= Levels.Count)
            levelNum = Levels.Count - 1;
        LoadLevel (Levels[levelNum]);
    }

    public void ReloadLevel ()
    {
        LoadLevel (CurrentLevel);
    }

    public void SwapLevels (int a, int b)
    {
        if (CurrentLevelNum == a + 1)
        {
            CurrentLevel = Levels[a];
        }
        else if (CurrentLevelNum == b + 1)
        {
            CurrentLevel = Levels[b];
        }
        var tmp = Levels[a];
        Levels[a] = Levels[b];
        Levels[b] = tmp;
    }
}
