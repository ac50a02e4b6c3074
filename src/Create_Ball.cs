/*
 * Fires and recycles balls using three transforms as pools: IdlePool for parked balls, WorkPool
 * for balls in play and TempIdlePool for parked temporary balls. Every CD seconds it fires one
 * ball. A new ball is instantiated only while IdlePool and WorkPool together hold fewer than
 * MaxMagazine.
 */
using UnityEngine;

public class Create_Ball : GameElement
{
	public static Create_Ball instance;
	[Header("球：")]
	public GameObject Ball;
	[Header("临时球：")]
	public GameObject TempBall;
	[Header("炮口：")]
	public GameObject Pos_Shot;
	[Header("闲置对象池：")]
	public Transform IdlePool;
	[Header("工作对象池：")]
	public Transform WorkPool;
	[Header("闲置临时球池：")]
	public Transform TempIdlePool;
	float CD;
	float Count;
	public static int MaxMagazine;
	GameObject bulletGO;

	public bool IsBigger;

	public bool IsTempBall;

	private void Awake()
	{
		instance = this;
		Init();
	}

	public void Init()
	{
		IsBigger = false;
		MaxMagazine = CacheDate.instance.Balls;
		CD = GameSettingList.inst.list[0].cd;
	}

	protected override void DoFixedUpdate()
	{
		base.DoFixedUpdate();
		CreateBall();
	}

	void CreateBall()
	{
		if (Count >= CD)
		{
			// A ball instantiated here goes straight into WorkPool. If IdlePool also has a ball,
			// both launch in the same cycle.
			if (IdlePool.childCount + WorkPool.childCount < MaxMagazine)
			{
				bulletGO = Instantiate(Ball, Pos_Shot.transform.position, Pos_Shot.transform.rotation, WorkPool);
			}
			if (IdlePool.childCount != 0)
			{
				IdlePool.GetChild(0).gameObject.SetActive(true);
				IdlePool.GetChild(0).position = Pos_Shot.transform.position;
				IdlePool.GetChild(0).rotation = Pos_Shot.transform.rotation;
				FirePower(IdlePool.GetChild(0), IsBigger);
				// Reparenting comes last so that every GetChild(0) above refers to the same ball.
				IdlePool.GetChild(0).SetParent(WorkPool);
			}
			Count = 0;
		}
		else
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so Count accumulates
			// seconds.
			Count += Time.deltaTime;
		}
	}

	public void CleanBall()
	{
		// The loop walks backward because SetParent removes each child from WorkPool and shifts
		// the indices.
		for (int index = WorkPool.childCount - 1; index >= 0; index--)
		{
			Transform item = WorkPool.GetChild(index);
			// Temporary balls are recognized by the name Unity gives clones of the TempBall
			// prefab.
			if (item.gameObject.name == "TempBall(Clone)")
			{
				item.SetParent(TempIdlePool);
				item.gameObject.SetActive(false);
			}
			else
			{
				item.SetParent(IdlePool);
				item.gameObject.SetActive(false);
			}
		}
	}

	public void AddBall(Vector3 CreatePos)
	{
		bulletGO = Instantiate(Ball, CreatePos, Quaternion.Euler(0, 0, 180), WorkPool);
		Gaming_Cannon.instance.Ball_Num++;
		int num = SingerObject<TaskManager>.inst.GetTypeValue(4);
		// Pre-increment passes the count with this ball.
		SingerObject<TaskManager>.inst.NotifyCheckCanComplete(4, ++num);
		int num2 = SingerObject<TaskManager>.inst.GetTypeValue(2);
		SingerObject<TaskManager>.inst.NotifyCheckCanComplete(2, ++num2);
	}

	public void CreateTempBall(bool IsTemp)
	{
		if (TempIdlePool.childCount != 0)
		{
			for (int index = TempIdlePool.childCount - 1; index >= 0; index--)
			{
				TempIdlePool.GetChild(index).gameObject.SetActive(true);
				TempIdlePool.GetChild(index).SetParent(WorkPool);
			}
		}
		else
		{
			// This branch runs only when TempIdlePool is empty, so it always creates ten temporary
			// balls and places them in IdlePool for CreateBall to fire.
			for (int index = 0; index < (10 - TempIdlePool.childCount); index++)
			{
				bulletGO = Instantiate(TempBall, Pos_Shot.transform.position, Pos_Shot.transform.rotation, IdlePool);
				bulletGO.GetComponent<Gaming_Ball>().IsTemp = IsTemp;
			}
		}
	}

	public void FirePower(Transform ball, bool isbigger)
	{
		if (isbigger)
			ball.Find("Sprite").localScale = new Vector3(1.5f, 1.5f);
		else
			ball.Find("Sprite").localScale = Vector3.one;
	}
}
