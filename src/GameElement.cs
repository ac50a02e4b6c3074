/*
 * Base for objects that tick alongside a CKGame: DoUpdate and DoFixedUpdate run every frame unless
 * the linked game is paused. With no game linked they always run, and unlike CKGame's own hooks
 * they also run before the start and after game over.
 */
using UnityEngine;

public class GameElement : MonoBehaviour
{


    public CKGame game;

    //是否停止了
    public bool isStop
    {
        get
        {
            if (game!=null)
            {
                return game.isStop;

            }
            return false;
        }

    }



    protected virtual void DoUpdate()
    {
    }

    protected virtual void DoFixedUpdate()
    {

    }


    void Update()
    {

        if (game == null)
        {
            DoUpdate();


        }else if (!game.isStop)
        {
            DoUpdate();
        }

       



    }

    void FixedUpdate()
    {

        if (game == null)
        {
            DoFixedUpdate();
        }else if (!game.isStop)
        {
            DoFixedUpdate();
        }



    }

}
