// Stand-in for the analytics library's action level: the action is the deriving class's name.
namespace CA
{
    public abstract class AnalyticsAction<T>
    {
        protected static string ActionName { get { return typeof(T).Name; } }
    }
}
