// Every dunk, in unlock order.
public enum DunkType
{
    Slam, Windmill, Tomahawk, Reverse, ThreeSixty, BetweenTheLegs, DoublePump, Cradle, HoneyDip, FreeThrowLine
}
