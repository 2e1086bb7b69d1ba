// Every mascot; Lion is the default one and has no store product.
public enum CharacterType
{
    Lion, Bull, Coyote, Puppy, Buck, Insect, Knight, Astronaut, Bear, Bison, Cat, Condor, Diablo, Horse, Pitbull, Robot,
    Teddy, Grizzly, Hawk, Martin, Ninja, Badger, Youtuber, Panda, TheBoss, LeBaller, Zombie, Aries, Batman, Superman,
    Gorilla, Pelican
}
