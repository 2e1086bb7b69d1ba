// The mascot currently shown in the store, as a type and as its visual.
public interface ISelectedCharacter
{
    CharacterType SelectedCharacterType { get; }
    StoreCharacter SelectedCharacterVisual { get; }
}
