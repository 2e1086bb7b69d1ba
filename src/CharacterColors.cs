// The colour slots a mascot can be painted in.
public enum CharacterColors
{
    BodyColor, Wear1Color, Wear2Color
}
