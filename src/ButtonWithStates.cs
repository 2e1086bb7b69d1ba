// The button type that custom-font labels follow; it behaves as ButtonWithStatesNoSounds, since the
// game's sound set has no click sound.
public class ButtonWithStates : ButtonWithStatesNoSounds
{
}
