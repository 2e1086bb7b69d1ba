// Stand-in for the billing plugin's observer interface of product events (the game implements it; nothing is called through it).
namespace CrimsonPlugins
{
    public interface IProductEvents
    {
    }
}
