// Stand-in for the analytics library's category level: the category is the deriving class's name.
namespace CA
{
    public abstract class AnalyticsCategory<T>
    {
        protected static string CategoryName { get { return typeof(T).Name; } }
    }
}
