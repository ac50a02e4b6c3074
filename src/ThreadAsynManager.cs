/*
 * Provides an Init, called by ProjectEntry, whose body is empty.
 */
using UnityEngine;
public class ThreadAsynManager : SingerMonoObject<ThreadAsynManager>
{


    public void Init()
    {
        

    }

}
