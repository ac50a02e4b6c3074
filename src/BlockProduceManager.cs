/*
 * Generates block data one grid cell at a time as y grows: each call sets a cell's type, size,
 * buff and hit points. While a pattern model is active, cells follow that model; otherwise they
 * come from percentage rolls against the first GameSetting. Fields shared across calls remember
 * the current model and the last big block, so later cells keep their spacing. Reset clears this
 * state for a new run.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockProduceManager : SingerObject<BlockProduceManager>
{
	public enum BlockType
	{
		None,
		Box,
		Hex,
		Circle,
		Triangle
	}

	public enum BuffType
	{
		None,
		Money,
		Stop,
		Speed,
		Fire
	}

	/// <summary>
	/// Starting at -2 keeps the spacing checks against the last big block from blocking any row
	/// from 0 upward.
	/// </summary>
	private int prevBigBlockX = -2;

	private int prevBigBlockY = -2;

	private int prevModelY;

	private int cmaxY;

	private int hasModelmaxY;

	private BlockModel cbm;

	private Block cb;

	private int rateModel = 10;

	private const int MAX_X = 6;

	private bool isInit;

	private BlockProduceManagerExtends extends;

	private GameSetting setting;

	private bool hasModels;

	private Vector2 key = default(Vector2);

	public void Reset()
    {
		prevBigBlockX = -2;
		prevBigBlockY = -2;
		prevModelY = 0;
		cmaxY = -1;
		cbm = null;
		cb = null;
		hasModelmaxY = -1;
	}

	public BlockBaseData GetBlockBaseData(int hard_lvl, int x, int y)
	{
		init();
		resetModel(x, y);
		BlockBaseData blockBaseData = SingerObject<ObjectPoolManager>.inst.GetFromPool<BlockBaseData>();
		blockBaseData.blockType = GetBlockType(x, y);
		blockBaseData.maxHp = GetMaxHp(hard_lvl);
		// GetIsBig must run before GetBuffType and GetHp, because both read its result and it
		// moves the big-block marker.
		blockBaseData.IsBig = GetIsBig(blockBaseData.blockType, x, y, hard_lvl);
		blockBaseData.buffType = GetBuffType(blockBaseData.blockType, blockBaseData.IsBig, hard_lvl, y);
		blockBaseData.hp = GetHp(hard_lvl, y, blockBaseData.IsBig);
		return blockBaseData;
	}

	public void CollecteBaseData(BlockBaseData bbd)
    {
		SingerObject<ObjectPoolManager>.inst.ReturnPool(bbd);
    }

	private void resetModel(int x, int y)
	{
		if (hasModels && y > cmaxY)
		{
			// A gap of at least one row with no placed block shifts the big-block marker one row
			// forward.
			if (y - hasModelmaxY > 1)
			{
				prevBigBlockY++;
			}
			cmaxY = y;
			// With prevModelY 5 and maxRow 3, the model covers rows 5 to 7 and is dropped on row
			// 8.
			if (cbm != null && cmaxY >= cbm.maxRow + prevModelY)
			{
				cbm = null;
				cb = null;
			}
			// rateModel is a percent chance per new row. A model only starts after row 2 and at
			// least two rows past the last big block.
			if (y > 2 && y - prevBigBlockY > 1 && cbm == null && Random.Range(0, 100) < rateModel)
			{
				cbm = extends.bl.list[Random.Range(0, extends.bl.list.Count)];
				prevModelY = y;
			}
		}
		if (cbm != null)
		{
			key.x = x;
			// Cells absent from the model's dictionary leave cb null, which the later methods read
			// as an empty cell.
			key.y = y - prevModelY;
			cb = null;
			cbm.dic.TryGetValue(key, out cb);
		}
	}

	private void init()
	{
		if (!isInit)
		{
			isInit = true;
			extends = BlockProduceManagerExtends.inst;
			extends.Init();
			// If a model has duplicate coordinates, the last block listed is kept.
			extends.bl.list.ListDoSomething(delegate (BlockModel m, int ind)
			{
				m.dic = new Dictionary<Vector2, Block>();
				m.list.ListDoSomething(delegate (Block b, int _ind)
				{
					m.dic[new Vector2(b.x, b.y)] = b;
				});
			});
			setting = GameSettingList.inst.list[0];
			hasModels = extends.bl.list.Count > 0;
			rateModel = setting.createModelProb;
		}
	}

	private BlockType GetBlockType(int x, int y)
	{
		if (cbm != null)
		{
			if (cb == null)
			{
				return BlockType.None;
			}
			hasModelmaxY = y;
			return (BlockType)cb.type;
		}
		if (y == 0 && x == 0)
		{
			hasModelmaxY = y;
			return BlockType.Box;
		}
		if (y == 0 && x == 3)
		{
			return BlockType.None;
		}
		// Leaves empty the last big block's column and the one to its right, in its row and the
		// next.
		if (y - prevBigBlockY <= 1 && x >= prevBigBlockX && x - prevBigBlockX <= 1)
		{
			return BlockType.None;
		}
		// The settings act as cumulative thresholds on one 0 to 99 roll: with square 40, sexngle
		// 55, circle 70 and triangle 80, a roll of 60 gives Circle and a roll of 85 gives None.
		int num = Random.Range(0, 100);
		if (num >= setting.triangleProb)
		{
			return BlockType.None;
		}
		if (num >= setting.circleProb)
		{
			hasModelmaxY = y;
			return BlockType.Triangle;
		}
		if (num >= setting.sexngleProb)
		{
			hasModelmaxY = y;
			return BlockType.Circle;
		}
		if (num >= setting.squareProb)
		{
			hasModelmaxY = y;
			return BlockType.Hex;
		}
		hasModelmaxY = y;
		return BlockType.Box;
	}

	private BuffType GetBuffType(BlockType bt, bool isBig, int lvl, int y)
	{
		if (y <= 0)
		{
			return BuffType.None;
		}
		if (isBig)
		{
			return BuffType.Money;
		}
		if (bt == BlockType.Box || bt == BlockType.Hex)
		{
			float num = Random.Range(0f, 100f);
			// With coinProb 5, incCoinProb 1 and level 3, a roll below 8 gives Money.
			if (num < setting.coinProb + setting.incCoinProb * lvl)
			{
				return BuffType.Money;
			}
		}
		if (bt == BlockType.Box)
		{
			float num = Random.Range(0f, 100f);
			if (num < setting.stopProb)
			{
				return BuffType.Stop;
			}
			// Stop, Speed and Fire each get a fresh roll, checked in that order, and the first hit
			// wins.
			num = Random.Range(0f, 100f);
			if (num < setting.incSpeedProb)
			{
				return BuffType.Speed;
			}
			num = Random.Range(0f, 100f);
			if (num < setting.incPowerProb)
			{
				return BuffType.Fire;
			}
		}
		return BuffType.None;
	}

	private bool GetIsBig(BlockType blt, int x, int y, int lvl)
	{
		if (cbm != null)
		{
			if (cb == null)
			{
				return false;
			}
			if (cb.isBig)
			{
				prevBigBlockX = x;
				prevBigBlockY = y;
			}
			return cb.isBig;
		}
		if (y <= 0)
		{
			return false;
		}
		bool flag = false;
		if (blt == BlockType.None || blt == BlockType.Triangle || x >= MAX_X)
		{
			return flag;
		}
		if (Mathf.Abs(y - prevBigBlockY) <= 1)
		{
			return flag;
		}
		int num = Random.Range(0, 100);
		// The check uses <=, so bigbrickProb 5 succeeds on rolls 0 to 5.
		flag = (num <= setting.bigbrickProb);
		if (flag)
		{
			prevBigBlockX = x;
			prevBigBlockY = y;
		}
		return flag;
	}

	private int GetMaxHp(int lvl)
	{
		return lvl * setting.maxValue1;
	}

	private int GetHp(int lvl, int y, bool isBig)
	{
		if (y <= 0)
		{
			// Integer division happens first: maxValue1 10 and minValue2 4 give 7 per level.
			return (setting.maxValue1 + setting.minValue2) / 2 * lvl;
		}
		if (isBig)
		{
			return lvl * setting.maxValue1;
		}
		// Random.Range on ints excludes the upper bound, so level 2 with 4 and 10 gives 8 to 18.
		return lvl * Random.Range(setting.minValue2, setting.maxValue1);
	}
}
