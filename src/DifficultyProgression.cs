using System;
using System.Collections.Generic;
using UnityEngine;

// Opens section difficulties by score: a difficulty is available once the score reaches its threshold.
public class DifficultyProgression : MonoBehaviour
{
    /// <summary>Lowest score for each SectionDifficulty, in enum order.</summary>
    [SerializeField]
    private int[] minScores = { 0, 5, 15 };

    private SectionDifficulty[] difficulties;

    public void Init()
    {
        difficulties = (SectionDifficulty[])Enum.GetValues(typeof(SectionDifficulty));
    }

    public List<SectionDifficulty> GetAvailableDifficultiesAtScore(int score)
    {
        return new List<SectionDifficulty>(Array.FindAll(difficulties, x => score >= minScores[(int)x]));
    }
}
