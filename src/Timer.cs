/*
 * Game clock on the Text of this object: while running, Update adds frame time scaled by
 * GameData.timeX and redraws as mm:ss only when a whole second passes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	private Text text;
	private bool isTimer;
	private float allTime;
	private int secondTime;

	private void Awake()
	{
		GamePlay.timer = this;
		text = GetComponent<Text>();
	}

	private void Update()
	{
		if (isTimer)
		{
			allTime += Time.deltaTime * GameData.timeX;
			// secondTime is the last shown whole second; with allTime 3.2 and secondTime 2, it
			// becomes 3 and the text redraws.
			if (allTime - secondTime >= 1)
			{
				secondTime = (int)allTime;
				SetTextTimer();
			}
		}
	}

	public void StartTimer()
	{
		allTime = 0;
		secondTime = 0;
		isTimer = true;
	}

	public void PauseTimer()
	{
		isTimer = false;
	}

	public void ContinueTimer()
	{
		isTimer = true;
	}

	/// <summary>
	/// Zeroes the clock and shows 00:00 without changing whether it runs.
	/// </summary>
	public void Restart()
	{
		allTime = 0;
		secondTime = 0;
		SetTextTimer();
	}

	private void SetTextTimer()
	{
		string newText = string.Empty;
		// Both parts are padded to two digits; 125 s shows 02:05.
		newText += allTime / 60f < 10 ? "0" + (int)allTime / 60 : ((int)allTime / 60).ToString();
		newText += ":";
		newText += allTime % 60f < 10 ? "0" + (int)allTime % 60 : ((int)allTime % 60).ToString();
		text.text = newText;
	}

	public float GetTime()
	{
		return allTime;
	}
}
