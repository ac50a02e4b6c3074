using UnityEngine;

/// <summary>
/// 游戏时方块生成控制数据
/// </summary>
[System.Serializable]
public class GameSetting
{
	//砖块数量难度增量 个数
	public float countIncDif;

	//砖块速度难度增量 0-1
	public float speedIncDif;

	//球攻击力难度增量 点攻击力
	public float PowerIncDif;

	//行数难度增量 行数
	public int rowIncDif;

	//递增难度比例 比例%
	public float incDifPro;

	//停止球移动概率 概率%
	public float stopProb;

	//提升速度概率 概率%
	public float incSpeedProb;

	//提升火力概率 概率%
	public float incPowerProb;

	//出大砖块数 个数 小于最小值则不出（frist）
	public int bigbrickProb;

	//出金币块数 个数 应在最大最小值间
	public int coinProb;

	//方砖概率 概率% 同！！圆砖 六边形 三角
	public int squareProb;
	public int sexngleProb;
	public int circleProb;
	public int triangleProb;

	//最大值价值 最大价值数
	public int maxValue1;

	//普通金砖最小价值 最小价值
	public int minValue2;

	//金币增益 概率%
	public float incCoinProb;

	//砖块颜色变化阶梯值1 Hp/比例值
	public float colorChangeRatio1;

	//砖块颜色变化阶梯值2 Hp/比例值
	public float colorChangeRatio2;

	//生成砖块的模式 数值小于该值 -普通生成模式 数值大于该值  -规则生成模式
	public int createModelProb;

	//物体残影有效值 表现普通砖头如果开启，此值决定其运动的范围
	public int resMoveDis;

	//角色每帧的运动量 点每帧
	public float ballSpeed;

	//瞄准线 米/秒 数值增加
	public float incSpeed;

	//砖块的运动频率 多久 s
	public float cd;
}
