using System;
using UnityEngine;

/// <summary>
/// The guest campaign's total, set by play; roundScore is that total as a whole number.
/// </summary>
public class ScoreSystem : MonoBehaviour
{
    public double totalScore;

    public int roundScore
    {
        get { return (int)Math.Round(totalScore); }
    }
}
