/*
 * Plays the respawn step: it clears the balls, then tweens from the brick pool's position to a
 * point resMoveDis higher, taken from the first game setting. The lost state is raised when the
 * tween ends. IsSecondDead records that a respawn was played and is cleared each time the object
 * is enabled.
 */
using UnityEngine;

public class Gaming_Respawn : GameElement {
	public static Gaming_Respawn instance;
	public Transform brickPool;
	public TweenPosition TweenPos;
	public UITweener tw;
	public Vector3 target;
	public bool IsSecondDead;

	void Start ()
	{
		instance = this;
		UtilsNGUI.AddTweenFinishEvent(this.transform.GetComponentInChildren<TweenPosition>(true), (tw)=>{
			Gaming_Lost.instance.IsLost = true;
		});
	}

	void Init ()
	{
		TweenPos.from = Vector3.zero;
	}

	public void Play(){
		Create_Ball.instance.CleanBall();

		TweenPos.enabled = true;
		TweenPos.from = brickPool.localPosition;
		TweenPos.to = new Vector3(brickPool.localPosition.x,brickPool.localPosition.y+GameSettingList.inst.list[0].resMoveDis);
		tw = gameObject.GetComponent<UITweener>();
		UtilsNGUI.PlayTween(tw,false);
		IsSecondDead = true;
	}

	void OnEnable(){
		IsSecondDead = false;
	 }
}
