/*
 * Computes a difficulty number for a row from the player's Balls, Power and Speed levels and the
 * first GameSetting entry, and returns -1 when no settings are loaded.
 */
using UnityEngine;
using System.Collections.Generic;

public class HardLevel : SingerObject<HardLevel>
{
	List<GameSetting> list;
	/// <summary>
	///  (球数 - 初始数量)*每球难度*每球递增难度+(子弹速度 - 默认速度)*每速度增加难度递增 + 默认难度) * 阶梯递增难度百分比 + 阶梯默认难度
	/// </summary>
	/// <returns>难度</returns>
	public int Level(int NowY)
	{
		if(list == null) {
			// 读取 小节表中的第一个表
			list = GameSettingList.inst.list;
		}
		
		// Rows count from one: with rowIncDif 10, rows 1 to 10 give xvalue 1 and row 11 gives 1 +
		// incDifPro.
		NowY = NowY - 1;
		if( list != null && list.Count >0 ) {
			GameSetting gs = list[0];
			// At the default levels, Balls 5, Power 1 and Speed 1, both terms are zero and yvalue
			// is 1.
			float yvalue = ((CacheDate.instance.Balls - 4 ) * CacheDate.instance.Power - 1) * gs.countIncDif * gs.PowerIncDif +((CacheDate.instance.Speed -1) * gs.speedIncDif) + 1;
			float xvalue = Mathf.FloorToInt (NowY / gs.rowIncDif) * gs.incDifPro + 1;
			float res = yvalue * xvalue;
			return Mathf.RoundToInt (res);
		} else {
			return -1;
		}
	}
}
