// What the dunks panel needs of the store scroll: the selected mascot and a redraw.
public interface CharactersScrollItf : RefreshableScroll, ISelectedCharacter
{
}
