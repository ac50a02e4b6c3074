/*
 * Moves the brick pool down once every cd fixed steps unless bricks are frozen. Each step is
 * scaled by cd, so the average speed stays the same.
 */
using UnityEngine;

public class BrickPool_Move : GameElement
{
    int count;
    int cd = 2;

    // Use this for initialization
    void Start ()
    {
        game = Page_Gaming.inst.CB;
    }

    protected override void DoFixedUpdate()
    {
        count++;
        if (count >= cd)
        {
            count = 0;
            if (!Brick_BasicData.instance.IsStop)
                transform.Translate(Vector3.down * Time.fixedDeltaTime * Brick_BasicData.instance.Speed * cd);
        }
    }
}
