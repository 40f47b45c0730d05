using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One level of the editor: its map pieces, each an index into MapPrefabs and a position.
/// </summary>
[System.Serializable]
public class Level
{
    [System.Serializable]
    public class Piece
    {
        public int Prefab;
        public Vector3 Position;
    }

    public string Name;
    public List<Piece> Pieces = new List<Piece>();

    public Level(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Replaces the scene's map pieces with this level's.
    /// </summary>
    public void Load(ImlLevelEditorData data)
    {
        foreach (ImlMapEditorPiece piece in Object.FindObjectsOfType<ImlMapEditorPiece>())
        {
            Object.Destroy(piece.gameObject);
        }
        foreach (Piece piece in Pieces)
        {
            GameObject instance = (GameObject)Object.Instantiate(data.MapPrefabs[piece.Prefab]);
            instance.transform.position = piece.Position;
            instance.AddComponent<ImlMapEditorPiece>();
        }
    }
}
