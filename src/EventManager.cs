/*
 * Listeners register typed handlers, which are stored as wrappers and combined into one multicast
 * delegate per event type. TriggerEvent looks up the event's exact runtime type.
 */
using System.Collections.Generic;

/// <summary>
/// Plain C# singleton that hands each event to the listeners of its type.
/// </summary>
public class EventManager
{
    /// <summary>
    /// Callers use the typed form; the untyped form is what gets stored.
    /// </summary>
    public delegate void EventDelegate<T>(T e) where T : GameEvent;
    private delegate void EventDelegate(GameEvent e);

    private static EventManager instance;
    private Dictionary<System.Type, EventDelegate> delegates = new Dictionary<System.Type, EventDelegate>();
    /// <summary>
    /// The typed handler behind each stored wrapper, so RemoveListener finds it again.
    /// </summary>
    private Dictionary<System.Delegate, EventDelegate> delegateLookup = new Dictionary<System.Delegate, EventDelegate>();

    public static EventManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first access; it is not a MonoBehaviour and survives scene loads.
                instance = new EventManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// A handler already added is not added twice.
    /// </summary>
    public void AddListener<T>(EventDelegate<T> del) where T : GameEvent
    {
        // Lookup is by delegate equality, so re-adding the same method on the same target is
        // ignored.
        if (delegateLookup.ContainsKey(del))
        {
            return;
        }
        // The wrapper casts back to T. This is safe because TriggerEvent only invokes wrappers
        // stored under the event's own type.
        EventDelegate internalDelegate = (e) => del((T)e);
        delegateLookup[del] = internalDelegate;
        EventDelegate tempDel;
        if (delegates.TryGetValue(typeof(T), out tempDel))
        {
            delegates[typeof(T)] = tempDel + internalDelegate;
        }
        else
        {
            delegates[typeof(T)] = internalDelegate;
        }
    }

    public void RemoveListener<T>(EventDelegate<T> del) where T : GameEvent
    {
        EventDelegate internalDelegate;
        if (delegateLookup.TryGetValue(del, out internalDelegate))
        {
            EventDelegate tempDel;
            if (delegates.TryGetValue(typeof(T), out tempDel))
            {
                tempDel -= internalDelegate;
                // Removing the last handler drops the key, so later triggers find nothing and do
                // nothing.
                if (tempDel == null)
                {
                    delegates.Remove(typeof(T));
                }
                else
                {
                    delegates[typeof(T)] = tempDel;
                }
            }
            delegateLookup.Remove(del);
        }
    }

    public void TriggerEvent(GameEvent e)
    {
        EventDelegate del;
        // Exact-type lookup: listeners of a base event type never receive its subclasses.
        if (delegates.TryGetValue(e.GetType(), out del))
        {
            del.Invoke(e);
        }
    }
}
