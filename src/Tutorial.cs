// Base of the tutorials; IsTutorial is true while one holds the run (the app does not pause then).
public class Tutorial
{
    public static bool IsTutorial { get; protected set; }
}
