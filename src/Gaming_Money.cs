/*
 * Shows the crystal and score counters during play and flies a crystal sprite from a given
 * position to the crystal panel. The counters reset whenever the object is enabled, the labels
 * refresh on each fixed-update step, and the tween-finish callback hides the flying sprite again.
 */
using UnityEngine;

public class Gaming_Money : GameElement {
	public static Gaming_Money instance;
	public Transform CrystalsBG;
	public Transform Money_Crystals;
	public float Crystals;
	public UILabel Crystals_Label;
	public float TempMoney;
	public float Scores;
	public UILabel Scores_Label;
	public UITweener tw;
	public TweenPosition TweenPos;

	void Start ()
	{
		instance = this;

		game = Page_Gaming.inst.CB;
		// When the flight tween ends, the sprite is hidden and TweenPos is enabled again for the
		// next AddMoney.
		UtilsNGUI.AddTweenFinishEvent(Money_Crystals.GetComponentInChildren<TweenPosition>(true), (tw)=>{
			TweenPos.enabled = true;
			Money_Crystals.gameObject.SetActive(false);
		});
	}

	void Init ()
	{
		Crystals = 0;
		TempMoney = 0;
		Scores = 0;
	}

	void OnEnable ()
	{
		Init();
	}

	protected override void DoFixedUpdate ()
	{
		base.DoFixedUpdate ();
		Crystals_Label.text = Crystals.ToString();
		TempMoney = Crystals;
		Scores_Label.text = Scores.ToString();
	
	}

	public void AddMoney(Vector3 pos){
		Money_Crystals.gameObject.SetActive(true);
		Money_Crystals.localPosition = pos;
		TweenPos.from = Money_Crystals.localPosition;
		TweenPos.to = CrystalsBG.localPosition;
		tw = Money_Crystals.gameObject.GetComponent<UITweener>();
		UtilsNGUI.PlayTween(tw,false);
	}
}
