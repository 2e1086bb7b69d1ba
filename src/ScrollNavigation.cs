// Stepping through the store's mascots, as the scroll buttons use it.
public interface ScrollNavigation
{
    void Next();
    void Previous();
    bool IsFirstCharacter();
    bool IsLastCharacter();
}
