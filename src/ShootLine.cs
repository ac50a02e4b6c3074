/*
 * Animates an aiming line made of maxBall copies of sources. The copies scroll along the object's
 * local up axis, wrap back once past MaxL and reflect off the side walls. Awake spaces the copies
 * evenly and narrows the walls by the ball radius. Update moves each point, turns it by the
 * object's rotation, mirrors it at the walls and shrinks it with distance.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 瞄准线
/// </summary>
public class ShootLine : MonoBehaviour
{
    [Header("线长度")]
    public int MaxL = 1200;
    [Header("起始高度")]
    public int StartY = 50;
    [Header("最大Ball数")]
    public int maxBall = 30;
    [Header("速度")]
    public float speed = 1;
    [Header("最小缩放")]
    public float minScale = 0.3f;
	[Header("球半径")]
	public int BallRadius = 20;
    [Header("线单元是否跟随线旋转")]
    public bool unitCanRotation = true;
    private Vector3 mv;
    public GameObject sources;
    public Transform ballParent;
    List<Vector3> poses = new List<Vector3>();
    List<Transform> tfs = new List<Transform>();
	int width = 540;
	int halfWidth = 270;

    void Awake()
    {
		// With the defaults, 1200 / 30 gives a 40-unit gap, the points start at y 50, 90 and so
		// on, and the wrap limit becomes 1250 while mv stays 1200.
		int space = MaxL / maxBall;
		mv = new Vector3 (0, MaxL);
		MaxL += StartY;
		// The walls move in by the ball radius: with radius 20, the mirror bound is 250 and width
		// is 500.
		width -= BallRadius * 2;
		halfWidth -= BallRadius;

		for(int i = 0; i < maxBall; i++) {
			GameObject go = Instantiate (sources, ballParent);
			go.SetActive(true);
			go.transform.localPosition = new Vector3 (0, space * i);
			poses.Add (new Vector3 (0, space * i + StartY));
			tfs.Add(go.transform);
		}
    }

    void Update()
    {
		Vector3 temp;
		Vector3 rot;
        if (unitCanRotation)
        {
			for(int i = 0; i < maxBall; i++) {
				if (speed != 0) {
					// A point that passes 1250 drops by 1200, back near the start, so the dots
					// loop.
					poses [i] += new Vector3 (0, speed);
					if (poses [i].y > MaxL) {
						poses [i] -= mv;
					}
				}

				rot = transform.eulerAngles;
				temp = transform.rotation * poses [i];
				// Right-wall reflection: x 300 becomes 500 - 300 = 200, and the angle z is
				// mirrored to 180 - z.
				if(temp.x > halfWidth) {
					temp.x = width - temp.x;
					rot.z = 180 - rot.z;
				}
				if(temp.x < -halfWidth) {
					temp.x = -width - temp.x;
					rot.z = 180 - rot.z;
				}

				// A point that the left-wall mirror pushes past the right wall is reflected again:
				// x -800 becomes 300, then 200.
				if(temp.x > halfWidth) {
					temp.x = width - temp.x;
					rot.z = 180 - rot.z;
				}

				// Scale falls in a straight line with distance: at magnitude 625 of 1250 with
				// minScale 0.3, it is 1 - 0.5 * 0.7 = 0.65.
				if (minScale != 1)
					tfs[i].localScale = Vector3.one * (1 - poses [i].magnitude / MaxL * (1 - minScale));
				tfs [i].localPosition = temp;
				tfs [i].eulerAngles = rot;
			}
        }
        else
        {
			// Same movement and wall mirroring, but the dots keep their own rotation.
			for(int i = 0; i < maxBall; i++) {
				if (speed != 0) {
					poses [i] += new Vector3 (0, speed);
					if (poses [i].y > MaxL) {
						poses [i] -= mv;
					}
				}
				temp = transform.rotation * poses [i];
				if(temp.x > halfWidth) {
					temp.x = width - temp.x;
				}
				if(temp.x < -halfWidth) {
					temp.x = -width - temp.x;
				}

				if(temp.x > halfWidth) {
					temp.x = width - temp.x;
				}

				if (minScale != 1)
					tfs[i].localScale = Vector3.one * (1 - poses [i].magnitude / MaxL * (1 - minScale));
				tfs [i].localPosition = temp;
			}
        }
    }
}
