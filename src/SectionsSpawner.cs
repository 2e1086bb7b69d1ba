/*
 * Restart lays out the first section and sets current to -1. Each Update appends sections picked
 * by the session score until sectionsAhead lie past the current one. When the player passes the
 * current section's end point, Update moves on to the next section, activates it and calls
 * onNewSectionEnter. Once current is past 1, the oldest section and its action objects are handed
 * back. Every added section is initialized, and its action objects are registered with
 * ActionObjectsController, where the player looks for trampolines. Restart must run before Update,
 * which reads the last section.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Keeps sections laid out ahead of the player, activates the one it enters and returns those left behind.
public class SectionsSpawner : MonoBehaviour, StadiumInfoItf
{
    [SerializeField]
    private SectionSelector sectionSelector;
    [SerializeField]
    private FloorSpawner floorSpawner;
    [SerializeField]
    private float groundPosition;
    [SerializeField]
    private int sectionsAhead = 2;

    private LevelDB levelDB;
    private Transform player;
    private ActionObjectsController actionObjectsController;
    private Action onNewSectionEnter;
    private SessionInfo sessionInfo;
    private SectionsInitializer initializer;
    private readonly List<Section> sections = new List<Section>();
    /// <summary>Index of the section the player is in; -1 before the first is entered.</summary>
    private int current;

    public void Init(ActionObjectsDB actionObjectsDB, LevelDB levelDB, Transform player, ActionObjectsController actionObjectsController, Action onNewSectionEnter, SessionInfo sessionInfo)
    {
        this.levelDB = levelDB;
        this.player = player;
        this.actionObjectsController = actionObjectsController;
        this.onNewSectionEnter = onNewSectionEnter;
        this.sessionInfo = sessionInfo;
        initializer = new SectionsInitializer(player, actionObjectsDB, groundPosition);
        sectionSelector.Init(sessionInfo);
        floorSpawner.Init(player);
    }

    public StadiumInfoItf GetStadiumInfoItf()
    {
        return this;
    }

    public void Restart()
    {
        sectionSelector.Clear();
        sections.Clear();
        actionObjectsController.Clear();
        floorSpawner.Restart();
        Add(sectionSelector.GetFirstSection()).SetAsFirst();
        // Setting current to -1 makes the next Update enter the first section and fire the
        // callback.
        current = -1;
    }

    public void OnPlayerCrash()
    {
        // Before the first section is entered current is -1, so it is clamped to 0 to log the
        // first section.
        SelbeDor.PlayerPerformance.SectionDeaths.Section.LogEvent(sections[Mathf.Max(current, 0)].SectionName);
    }

    void Update()
    {
        // Example: with sectionsAhead 2, current -1 and one section, 1 - 1 + 1 = 1 is below 2, so
        // a second section is added. Then 2 - 1 + 1 = 2 stops the loop.
        while (sections.Count - 1 - current < sectionsAhead)
        {
            Section last = sections[sections.Count - 1];
            Add(sectionSelector.GetNextSection(sessionInfo.SessionScore)).SetBehind(last);
        }
        // Steps at most one section per frame.
        if (current < 0 || player.position.x > sections[current].GetEndPoint())
        {
            current++;
            sections[current].Activate();
            onNewSectionEnter();
        }
        // Keeps the current section and the one before it. Example: at current 2, sections[0] is
        // handed back and current becomes 1, so it still points at the same section.
        if (current > 1)
        {
            actionObjectsController.Remove(sections[0].GetActionObjects());
            sectionSelector.ReturnSection(sections[0]);
            sections.RemoveAt(0);
            current--;
        }
    }

    private Section Add(Section section)
    {
        initializer.Initialize(section, levelDB);
        sections.Add(section);
        actionObjectsController.Add(section.GetActionObjects());
        return section;
    }
}
