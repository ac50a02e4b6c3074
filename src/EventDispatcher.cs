/*
 * Process-wide publish/subscribe hub mapping string keys to lists of Action<object> handlers.
 * Adding, removing, dispatching and clearing all take the same lock, so handlers run while it is
 * held. Payloads are untyped objects, and the publishers and subscribers shown agree on small int
 * arrays or Task objects for each key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

//事件派发器
public class EventDispatcher : SingerObject<EventDispatcher>
{

    Dictionary<string, List<Action<object>>> events = new Dictionary<string, List<Action<object>>>();
    object locker = new object();

   public void AddEvent(string key, Action<object> eve)
    {
        lock (locker)
        {
            if (key!=null && eve!=null)
            {
                if (!events.ContainsKey(key))
                {
                    events.Add(key, new List<Action<object>>());
                }
                // A delegate already registered under this key is not added a second time, so one
                // registration runs once per dispatch.
                if (!events[key].Contains(eve))
                {
                    events[key].Add(eve);
                }
            }


        }
    }

    public void RemoveEvent(string key, Action<object> eve)
    {
        lock (locker)
        {
            if (key != null && eve != null)
            {
                if (events.ContainsKey(key) && events[key].Contains(eve))
                {
                    events[key].Remove(eve);
                }
            }


        }
    }


    public void DispatchEvent(string key, object param = null)
    {
        lock (locker)
        {
            if (key != null)
            {
                if (events.ContainsKey(key))
                {


                    // Every handler receives the same param object, and null entries are skipped.
                    events[key].ListDoSomething((eve, ind) =>
                    {
                        if (eve != null)
                        {
                            eve(param);
                        }
                    });


                }
            }


        }
    }

    public void ClearEvent(string key)
    {
        lock (locker)
        {
            if (key != null)
            {
                if (events.ContainsKey(key))
                {
                    // Drops the whole key with all of its handlers, unlike RemoveEvent, which
                    // takes out one handler.
                    events.Remove(key);
                }
            }


        }
    }

    public void CleanEvent()
    {
        lock (locker)
        {
          events.Clear();
        }
    }

}
