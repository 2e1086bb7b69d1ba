// Stand-in for the plugins' anti-cheat int: keeps the value masked in memory with a per-instance random key.
namespace CrimsonPlugins
{
    public class AntiHackInt
    {
        private readonly int key = new System.Random().Next();
        private int masked;

        public AntiHackInt()
        {
            masked = key;
        }

        public int p_value
        {
            get { return masked ^ key; }
            set { masked = value ^ key; }
        }
    }
}
