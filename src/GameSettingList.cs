/*
 * Loads the GameSetting list once from the JSON text asset table/GameSetting in Resources and
 * caches it; a missing or empty asset gives an empty list rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏时方块生成控制数据列表
/// </summary>
[System.Serializable]
public class GameSettingList
{
	public List<GameSetting> list;

	private static GameSettingList _inst;

	public static GameSettingList inst {
		get {
			if (_inst == null) {
				var res = Resources.Load<TextAsset> ("table/" + "GameSetting");
				if (null != res && !string.IsNullOrEmpty (res.text)) {
					_inst = JsonUtility.FromJson<GameSettingList> (res.text);
				} else {
					_inst = new GameSettingList ();
					_inst.list = new List<GameSetting> ();
				}
			}
			return _inst;
		}
	}
}
