using System.Collections.Generic;

// Knows the action objects of the sections in play and finds the next trampoline ahead.
public class ActionObjectsController
{
    private readonly List<ActionObject> objects = new List<ActionObject>();

    public void Add(List<ActionObject> items)
    {
        objects.AddRange(items);
    }

    public void Remove(List<ActionObject> items)
    {
        objects.RemoveAll(items.Contains);
    }

    public void Clear()
    {
        objects.Clear();
    }

    /// <summary>The trampoline nearest after afterX, or null.</summary>
    public EjectorActionObject GetNextEjector(float afterX)
    {
        EjectorActionObject next = null;
        foreach (var item in objects)
        {
            EjectorActionObject ejector = item as EjectorActionObject;
            if (ejector != null && ejector.Position.x > afterX && (next == null || ejector.Position.x < next.Position.x))
            {
                next = ejector;
            }
        }
        return next;
    }
}
