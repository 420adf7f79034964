/*
 * Drives the main menu. Each frame it shows saved coins, the high score and the last run's score,
 * and makes sure a car is selected. Its buttons load scenes, and a rewarded video adds coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class menu : MonoBehaviour
{
	public Text text;

	public Text ctext;

	public Text Coins;

	public AudioSource src;

	public int coin;

	private void Update()
	{
		this.Coins.text = "x" + PlayerPrefs.GetInt("coins");
		this.coin = PlayerPrefs.GetInt("coins");
		int car = PlayerPrefs.GetInt("car");
		// An unset car key reads as 0, so the first car becomes the default selection.
		if (car == 0)
			car++;
		PlayerPrefs.SetInt("car", car);
		this.text.text = "Highscore : " + PlayerPrefs.GetInt("highscore");
		this.ctext.text = "Score : " + GameManagerScript.lastScore;
	}
	public void PlayGame()
	{
		this.src.Play();
		SceneManager.LoadScene("Main");
	}
	public void Settings()
	{
		SceneManager.LoadScene("Settings");
	}
	public void CarShop()
	{
		SceneManager.LoadScene("Carshop");
	}
	public void backfset()
	{
		SceneManager.LoadScene("Menu");
	}

	public void Reward()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			// The callback receives the ad's outcome; only a fully watched video grants the
			// 50-coin reward.
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");

			int coins = PlayerPrefs.GetInt("coins");
			PlayerPrefs.SetInt("coins", coins + 50);
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
