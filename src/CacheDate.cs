/*
 * Keeps the player's saved progress in PlayerPrefs and serves it through lazily loaded properties,
 * with the scene's copy published through the static instance field. Each getter reads its key
 * only while the backing field is zero or empty, so a stored zero is read again on every access;
 * Balls, Speed and Power also write back a default of 5, 1 and 1. Awake sets default skins,
 * compares the saved date with today to count sign-in days and raise isSign, and has to run before
 * other code reads instance.
 */
using UnityEngine;
using System;

public class CacheDate : MonoBehaviour {
	public static CacheDate instance;
	public enum AdsType
	{
		Null,
		DoubleMoney,
		Respawn,
		AddMoney,
	}
	/// <summary>
	/// Dates are written in this pattern, and Awake reads them back with Convert.ToDateTime.
	/// </summary>
	string format = "yyyy-MM-dd";
	int _balls;
	public int Balls{
		get { 
			if (_balls == 0) {
				_balls = PlayerPrefs.GetInt ("Balls");
				_balls = _balls > 0 ? _balls : 5;
				PlayerPrefs.SetInt ("Balls", _balls);
			}
			return _balls;
		}
		set{
			// Only the cached field changes here; the saved key is written by BallsUp or by the
			// getter when it stores the default.
			_balls = value;
		}
	}
	int _speed;
	public int Speed{
		get { 
			if (_speed == 0) {
				_speed = PlayerPrefs.GetInt ("Speed");
				_speed = _speed > 0 ? _speed : 1;
				PlayerPrefs.SetInt ("Speed", _speed);
			}
			return _speed;
		}
		set{
			_speed = value;
		}
	}

	int _power;
	public int Power{
		get { 
			if (_power == 0) {
				_power = PlayerPrefs.GetInt ("Power");
				_power = _power > 0 ? _power : 1;
				PlayerPrefs.SetInt ("Power", _power);
			}
			return _power;
		}
		set{
			_power = value;
		}
	}
	public int _days;
	public int Days
	{
		get { 
			if(_days == 0) {
				_days = PlayerPrefs.GetInt("Days");
			}
			return _days;
		}
		set {
			_days = value;
			PlayerPrefs.SetInt("Days",_days);
		}
	}
	public string _date;
	public string Date
	{
		get { 
			// The field starts out null; the saved date is read on first use.
			if(string.IsNullOrEmpty(_date)) {
				_date = PlayerPrefs.GetString("Date");
			}
			return _date;
		}
		set {
			_date = value;
			PlayerPrefs.SetString("Date",_date);
		}
	}
	public bool isSign;
	public int _ballSkin;
	public int BallSkin
	{
		get {
			if(_ballSkin == 0) {
				_ballSkin = PlayerPrefs.GetInt("BallSkin");
			}
			return _ballSkin;
		}
		set {
			_ballSkin = value;
			PlayerPrefs.SetInt("BallSkin",_ballSkin);
		}
	}

	public int _blockSkin;
	public int BlockSkin
	{
		get {
			if(_blockSkin == 0) {
				_blockSkin = PlayerPrefs.GetInt("BlockSkin");
			}
			return _blockSkin;
		}
		set {
			_blockSkin = value;
			PlayerPrefs.SetInt("BlockSkin",_blockSkin);
		}
	}
	public int _score;
	public int Score
	{
		get {
			if(_score == 0) {
				_score = PlayerPrefs.GetInt("Score");
			}
			return _score;
		}
		set {
			_score = value;
			PlayerPrefs.SetInt("Score",_score);
		}
	}
	public AdsType adsType = AdsType.Null;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void Awake(){
		instance = this;
		Application.targetFrameRate = 60;
		// Runs when no block skin has been saved yet, and then takes the first skin item of each
		// type from SkinManager.
		if (BlockSkin == 0 && BlockSkin == 0) {
			BallSkin = SkinManager.inst.GetSkinItemId (SkinClassify.SkinType.None, 0);
			BlockSkin = SkinManager.inst.GetSkinItemId (SkinClassify.SkinType.Theme, 0);
		}
		// The saved date has no time part, so span.Days is 0 for any later launch on the same day
		// and at least 1 on a later day, which counts one more day and raises isSign once.
		if (Date != null && Date != string.Empty) {
			DateTime begin = Convert.ToDateTime (Date);
			DateTime end = DateTime.Now;
			TimeSpan span = end - begin;
			int days = span.Days;
			if (days > 0) {
				Days++;
				Date = end.ToString (format);
				isSign = true;
			}

		} else {
			// With no saved date, the launch counts as day one and as a sign-in.
			Days++;
			Date = DateTime.Now.ToString (format);
			isSign = true;
		}
		SingerMonoObject<SoundManager>.inst.IsOneToggle = true;
	}

	/// <summary>
	/// Relies on Balls having been read first, as Page_Level.DoShow does, so the field holds the
	/// saved count before it is raised and saved.
	/// </summary>
	public int BallsUp()
	{
		_balls++;
		PlayerPrefs.SetInt ("Balls", _balls);
		return _balls;
	}

	public int SpeedUp()
	{
		_speed++;
		PlayerPrefs.SetInt ("Speed", _speed);
		return _speed;
	}

	public int PowerUp()
	{
		_power++;
		PlayerPrefs.SetInt ("Power", _power);
		return _power;
	}
}
