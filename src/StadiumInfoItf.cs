// What the sections spawner tells the stadium's colouring about the level (nothing is asked of it yet).
public interface StadiumInfoItf
{
}
