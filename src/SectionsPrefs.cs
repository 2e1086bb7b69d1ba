/*
 * Saves and restores a list of sections as a separator-delimited string of their names in
 * PlayerPrefsAdapter.CurrentSectionsSet. Load maps each stored name back to the first matching
 * entry in availableSections and skips unknown names. It returns null when the stored string is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class SectionsPrefs
{
    private const char SEPARATOR = ';';
    private List<Section> availableSections;

    public SectionsPrefs(List<Section> availableSections)
    {
        this.availableSections = availableSections;
    }

    public List<Section> Load()
    {
        string sections = PlayerPrefsAdapter.CurrentSectionsSet;
        if (sections != string.Empty)
        {
            string[] sectionTable = sections.Split(SEPARATOR);

            List<Section> returnSections = new List<Section>();
            foreach (var item in sectionTable)
            {
                Section section = availableSections.FirstOrDefault(x => x.SectionName.ToString() == item);
                if (section != null)
                    returnSections.Add(section);
            }
            return returnSections;
        }

        return null;
    }

    public void Save(List<Section> toSave)
    {
        StringBuilder sections = new StringBuilder();

        foreach (var item in toSave)
        {
            // Each name is followed by the separator, so sections A and B are saved as "A;B;". On
            // Load, the split yields a trailing empty piece that matches no section and is
            // dropped.
            sections.Append(string.Format("{0}{1}", item.SectionName.ToString(), SEPARATOR));
        }

        PlayerPrefsAdapter.CurrentSectionsSet = sections.ToString();
    }
}
