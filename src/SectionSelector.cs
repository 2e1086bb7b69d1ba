/*
 * Hands out section instances for a run. Init narrows the prefab list to testingSection when one
 * is set and builds a name-to-difficulty table from the prefabs. It then optionally overwrites
 * those difficulties with remote values and passes the prefabs to the factory. GetFirstSection
 * returns the configured first section, and GetNextSection returns one chosen by difficulty for
 * the given score. Both are bypassed by the debug options, and sections go back through
 * ReturnSection.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SectionSelector : MonoBehaviour
{
    [SerializeField]
    private bool useRemoteData = true;

    [SerializeField]
    private DifficultyProgression progressionController;

    [SerializeField]
    private List<Section> sections;

    [SerializeField]
    private SectionName firstSection;

    [SerializeField]
    private SectionsFactory factory;

    [Header("DEBUG")]

    [SerializeField]
    private Section testingSection;

    [SerializeField]
    private bool randomSection;

    private ISessionInfo sessionInfo;

    private SectionDifficultySelector difficultySelector;

    private List<RemoteSectionsDifficulty.RemoteSectionInfo> sectionsDifficultyInfo;

    public void Init(ISessionInfo sessionInfo)
    {
        if (testingSection != null)
        {
            sections.Clear();
            sections.Add(testingSection);
        }

        // The table has to exist before TryGetRemoteData, which only updates entries already in
        // it.
        CreateSectionsDifficultyInfo();
        TryGetRemoteData();

        difficultySelector = new SectionDifficultySelector(progressionController);
        this.sessionInfo = sessionInfo;

        factory.Init(sections);
    }

    public void Clear()
    {
        factory.Clear();
    }

    public Section GetFirstSection()
    {
        // Either debug option replaces the fixed first section and the score-based choice. Inside
        // GetSectionInTestMode, randomSection is checked before testingSection.
        if (testingSection != null || randomSection)
        {
            return GetSectionInTestMode();
        }

        return factory.GetSection(firstSection);
    }

    public Section GetNextSection(int atScore)
    {
        if (testingSection != null || randomSection)
        {
            return GetSectionInTestMode();
        }

        SectionName name = difficultySelector.GetSectionAtScore(atScore, sectionsDifficultyInfo);

        return factory.GetSection(name);
    }

    public void ReturnSection(Section section)
    {
        factory.ReturnSection(section);
    }

    private Section GetSectionInTestMode()
    {
        if (randomSection)
        {
            // Draws from the prefab list, which holds only testingSection when that is set.
            return factory.GetSection(sections.RandomElement().SectionName);
        }
        else if (testingSection != null)
        {
            return factory.GetSection(testingSection.SectionName);
        }

        return null;
    }

    private void CreateSectionsDifficultyInfo()
    {
        sectionsDifficultyInfo = new List<RemoteSectionsDifficulty.RemoteSectionInfo>();

        foreach (var item in sections)
        {
            sectionsDifficultyInfo.Add(new RemoteSectionsDifficulty.RemoteSectionInfo(item.SectionName, item.Difficulty));
        }
    }

    private void TryGetRemoteData()
    {
        // With useRemoteData off, or with invalid remote data, the table keeps the prefab
        // difficulties.
        if (!useRemoteData) 
        {
            return;
        }

        RemoteSectionsDifficulty difficulty = new RemoteSectionsDifficulty();

        if (!difficulty.IsValid)
        {
            return;
        }

        foreach(var item in difficulty.Data)
        {
            // RemoteSectionInfo is null-checked, so it is a class, and setting difficulty on the
            // found entry changes the table itself. Remote names with no local match are ignored.
            RemoteSectionsDifficulty.RemoteSectionInfo section = sectionsDifficultyInfo.FirstOrDefault(x => x.sectionName == item.sectionName);

            if(section != null)
            {
                section.difficulty = item.difficulty;
            }
        }
    }
}
