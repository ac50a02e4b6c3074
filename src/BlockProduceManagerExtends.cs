/*
 * Defines the per-cell result type and the pattern-model data. A lazily created holder loads the
 * models once, as JSON, from the Resources text asset named by path.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BlockBaseData
{
    public BlockProduceManager.BlockType blockType;
    public BlockProduceManager.BuffType  buffType;
    public bool IsBig;
    public int  hp;
    public int  maxHp;

    public override string ToString()
    {
        return string.Format("[BlockBaseData]blockType={0},buffType={1},isBig={2},hp={3},maxhp={4}",blockType,buffType,IsBig,hp,maxHp);
    }
}

public class BlockProduceManagerExtends
{
	private static BlockProduceManagerExtends _inst;

	public BlockModelList bl;

	public string path = "models";

	private bool isInit;

	public static BlockProduceManagerExtends inst
    {
        get
        {
			if(_inst == null)
            {
				_inst = new BlockProduceManagerExtends();
            }
			return _inst;
		}
    }

	public void Init()
    {
        if (!isInit)
        {
            isInit = true;
            bl = new BlockModelList();
            TextAsset textAsset = Resources.Load<TextAsset>(path);
            // A missing asset still yields an empty, non-null model list.
            if (textAsset != null)
            {
                bl = JsonUtility.FromJson<BlockModelList>(textAsset.text);
            }
            else
            {
                bl = new BlockModelList();
                bl.list = new List<BlockModel>();
            }
        }
    }
}

[Serializable]
public class BlockModelList
{
	public List<BlockModel> list;
}

[Serializable]
public class BlockModel
{
	public int maxRow;

	public List<Block> list;

	/// <summary>
	/// JsonUtility does not fill dictionaries, so BlockProduceManager builds this one from list,
	/// keyed by each block's x and y.
	/// </summary>
	public Dictionary<Vector2, Block> dic;
}

[Serializable]
public class Block
{
	public enum BlockType
	{
		None,
		Cube,
		Six,
		Circle,
		Three
	}

	public int x;

	public int y;

	/// <summary>
	/// This value is cast straight to BlockProduceManager.BlockType, so it maps by position: Cube
	/// to Box, Six to Hex, Three to Triangle.
	/// </summary>
	public int type;

	public bool isBig;
}
