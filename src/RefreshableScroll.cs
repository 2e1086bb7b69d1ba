// A scroll that can redraw itself after a mascot was unlocked.
public interface RefreshableScroll
{
    void Refresh();
}
