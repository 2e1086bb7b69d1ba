/*
 * Parses the key once, at construction. A pair is kept only if it splits into exactly two parts
 * and both parts, trimmed, parse as enum values. Any other pair is skipped and sets IsValid to
 * false, while the good pairs stay in Data. This Enum.TryParse overload is case-sensitive and also
 * accepts numeric text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Section difficulties from remote key "SectionsDifficulty", written "SectionName:Difficulty" pairs
/// separated by commas.
/// </summary>
public class RemoteSectionsDifficulty
{
    private const string KEY = "SectionsDifficulty";

    public class RemoteSectionInfo
    {
        public SectionName sectionName;
        public SectionDifficulty difficulty;

        public RemoteSectionInfo(SectionName sectionName, SectionDifficulty difficulty)
        {
            this.sectionName = sectionName;
            this.difficulty = difficulty;
        }
    }

    public bool IsValid { get; private set; }
    public List<RemoteSectionInfo> Data { get; private set; }

    public RemoteSectionsDifficulty()
    {
        IsValid = RemoteSettings.HasKey(KEY);
        Data = new List<RemoteSectionInfo>();
        foreach (string pair in RemoteSettings.GetString(KEY, "").Split(','))
        {
            string[] parts = pair.Split(':');
            SectionName name;
            SectionDifficulty difficulty;
            // Example: "Easy1:Hard, Medium2" adds Easy1 with Hard. "Medium2" has one part, so
            // IsValid becomes false. A missing key reads as "", which fails the same way.
            if (parts.Length == 2 && Enum.TryParse(parts[0].Trim(), out name) && Enum.TryParse(parts[1].Trim(), out difficulty))
            {
                Data.Add(new RemoteSectionInfo(name, difficulty));
            }
            else
            {
                IsValid = false;
            }
        }
    }
}
