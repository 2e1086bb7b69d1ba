/*
 * Instantiates sections from prefabs by name under this object's transform and tracks every live
 * copy so that Clear can destroy them all. Init stores the prefab list and runs
 * SectionsCoherenceChecker on it. ReturnSection stops tracking a copy and destroys it, so
 * instances are never reused.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SectionsFactory : MonoBehaviour
{
    private List<Section> sections;

    private List<Section> instantiatedSections;

    public void Init(List<Section> sections)
    {
        this.sections = sections;
        instantiatedSections = new List<Section>();
        new SectionsCoherenceChecker().CheckSections(sections);
    }

    public void Clear()
    {
        foreach (var item in instantiatedSections)
        {
            DestroySection(item);
        }

        // The list is emptied after the loop, because removing entries inside the foreach would
        // break the enumeration.
        instantiatedSections.Clear();
    }

    public Section GetSection(SectionName name)
    {
        Section toReturn = GetNewSection(name);
        instantiatedSections.Add(toReturn);

        return toReturn;
    }

    public void ReturnSection(Section section)
    {
        instantiatedSections.Remove(section);
        DestroySection(section);
    }

    public List<Section> GetAllSectionPrefabs()
    {
        return this.sections;
    }

    private Section GetNewSection(SectionName name)
    {
        // Uses the first prefab with a matching name. With no match, FirstOrDefault gives null and
        // the gameObject access throws.
        Section section = sections.FirstOrDefault(x => x.SectionName == name);

        return Instantiate(section.gameObject, transform).GetComponent<Section>();
    }

    private void DestroySection(Section section)
    {
        Destroy(section.gameObject);
    }

}
