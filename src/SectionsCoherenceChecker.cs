using System.Collections.Generic;
using UnityEngine;

// Reports section prefabs that share a name, since sections are found by name.
public class SectionsCoherenceChecker
{
    public void CheckSections(List<Section> sections)
    {
        HashSet<SectionName> names = new HashSet<SectionName>();
        foreach (var item in sections)
        {
            if (!names.Add(item.SectionName))
            {
                Debug.LogError("SectionsCoherenceChecker. Duplicate section: " + item.SectionName);
            }
        }
    }
}
