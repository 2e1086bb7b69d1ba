// Read-only view of a run's results for the menus.
public interface ISessionInfo
{
    int SessionScore { get; }
}
