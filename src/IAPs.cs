/// <summary>
/// Store products; each name is the product's name in the store (WildHawk is sold as "PredatorFix").
/// </summary>
public enum IAPs
{
    WildCow, Coyote, Puppy, Deer, Insect, Knight, Astronaut, Bear, Bison, WildCat, Griffon, Diablo, Horse, Pitbull, Robot, Teddy,
    WildBear, WildHawk, Player, Ninja, Badger, Youtuber, Panda, TheBoss, Dunker, Zombie, Aries, Batman, Superman, Gorilla, Pelican,
    VIPTicket,
    NoAds
}
