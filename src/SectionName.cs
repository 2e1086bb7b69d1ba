// Names of the level sections (kept as text in prefs, remote settings and analytics).
public enum SectionName
{
    Start, Easy1, Easy2, Medium1, Medium2, Hard1, Hard2
}
