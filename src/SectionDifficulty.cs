// How hard a section is; DifficultyProgression opens them by score.
public enum SectionDifficulty
{
    Easy, Medium, Hard
}
