/*
 * Chooses a section name for a score. The progression lists the difficulties allowed at that
 * score, every available section with one of those difficulties is pooled, and one entry is drawn
 * at random. A difficulty listed twice adds its sections twice, doubling their chance. The
 * constructor initializes the progression it is given.
 */
using UnityEngine;
using System.Collections.Generic;

public class SectionDifficultySelector
{
    private DifficultyProgression difficultyController;

    public SectionDifficultySelector(DifficultyProgression difficultyController)
    {
        this.difficultyController = difficultyController;
        this.difficultyController.Init();
    }

    public SectionName GetSectionAtScore(int score, List<RemoteSectionsDifficulty.RemoteSectionInfo> availableSections)
    {
        List<SectionDifficulty> availableSectionDifficulties = difficultyController.GetAvailableDifficultiesAtScore(score);

        List<RemoteSectionsDifficulty.RemoteSectionInfo> sectionBuffer = new List<RemoteSectionsDifficulty.RemoteSectionInfo>();

        foreach (var item in availableSectionDifficulties)
        {
            sectionBuffer.AddRange(availableSections.FindAll(x => x.difficulty == item));
        }

        return sectionBuffer.RandomElement().sectionName;
    }
}
