/*
 * Runs one play session. It spawns the chosen car, repeatedly spawns obstacles and coins, tracks
 * score and coins, and starts the death sequence when health reaches zero. Other scripts call
 * GmAddScore, GmAddCoin and die, and read speed, so speed is shared state that grows more negative
 * as the score rises. Coins and the high score are saved to PlayerPrefs as they change. The
 * statics lastScore and deathCount keep their values across scene loads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour
{
	public int myScore;

	public Text myScoreGUI;

	public int mycoins;

	public Text mycoinGUI;

	public Transform bottomObstacle;

	public Transform topObstacle;

	public AudioSource audioSource;

	public AudioSource coinsound;

	public AudioSource src;

	public GameObject particle;

	private GameObject player;

	public float speed;

	public static int lastScore;

	public GameObject coin;

	public Transform pos1;

	public Transform pos2;

	public Transform pos3;

	public Transform pos4;

	public AudioSource deathSound;

	public int health;

	/// <summary>
	/// Counts deaths across runs: each run that reaches zero health decrements it, and Update shows
	/// an ad and resets it to 3 once it hits zero.
	/// </summary>
	public static int deathCount = 3;

	public GameObject car1;

	public GameObject car2;

	public Transform carspawnloc;

	public int test;

	private void Start()
	{
		this.speed = -2.5f;
		this.myScore = 0;
		this.mycoins = PlayerPrefs.GetInt("coins");
		this.mycoinGUI.text = "x" + this.mycoins.ToString();
		base.InvokeRepeating("ObstacleSpawner", 2f, 2.5f);
		base.InvokeRepeating("CoinSpawner", 0.25f, 5f);
		this.test = PlayerPrefs.GetInt("car");
		if (this.test == 1)
		{
			UnityEngine.Object.Instantiate(this.car1, this.carspawnloc.position, this.car1.transform.rotation);
		}
		if (this.test == 2)
		{
			UnityEngine.Object.Instantiate(this.car2, this.carspawnloc.position, this.car2.transform.rotation);
		}
		// Finds the spawned car by tag, so health depends on the clone's instance name; any other
		// name leaves health unchanged.
		this.player = GameObject.FindGameObjectWithTag("Car");
		if (this.player.name == "Car(Clone)")
		{
			this.health = 1;
		}
		if (this.player.name == "Car2(Clone)")
		{
			this.health = 2;
		}
		this.src.Play();
	}
	private void Update()
	{
		// Copied every frame so the menu can show the last run's score after the scene changes.
		GameManagerScript.lastScore = this.myScore;

		if (deathCount <= 0)
		{
		    Advertisement.Show();
		    deathCount=3;
		}

	}
	public void GmAddScore()
	{
		this.myScore++;
		this.myScoreGUI.text = this.myScore.ToString();
		base.StartCoroutine(this.flash());
		if (this.myScore > PlayerPrefs.GetInt("highscore"))
		{
			PlayerPrefs.SetInt("highscore", this.myScore);
		}
		this.audioSource.Play();
	}
	public void GmAddCoin()
	{
		this.mycoins += 5;
		this.mycoinGUI.text = "x" + this.mycoins.ToString();
		base.StartCoroutine(this.cflash());
		PlayerPrefs.SetInt("coins", this.mycoins);
		this.coinsound.Play();
	}
	private IEnumerator flash()
	{
		this.myScoreGUI.color = new Color32(0, 0, 0, 255);
		this.myScoreGUI.rectTransform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
		yield return new WaitForSeconds(0.15f);
		this.myScoreGUI.color = new Color32(225, 255, 255, 255);
		this.myScoreGUI.rectTransform.localScale = new Vector3(1f, 1f, 1f);
	}
	private IEnumerator cflash()
	{
		this.mycoinGUI.color = new Color32(0, 0, 0, 255);
		this.mycoinGUI.rectTransform.localScale = new Vector3(4.15f, 4.15f, 4.15f);
		yield return new WaitForSeconds(0.15f);
		this.mycoinGUI.color = new Color32(225, 255, 255, 255);
		this.mycoinGUI.rectTransform.localScale = new Vector3(4f, 4f, 4f);
	}
	private IEnumerator death()
	{
		UnityEngine.Object.Instantiate(this.particle, this.player.transform.position, this.player.transform.rotation);
		UnityEngine.Object.Destroy(this.player);
		this.src.Stop();
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("Menu");
	}
	public void die()
	{
		this.health--;
		this.deathSound.Play();
		// Exact comparison, so the death coroutine starts on the hit that brings health to zero.
		if (this.health == 0)
		{

		    base.StartCoroutine("death");
			GameManagerScript.deathCount--;

		}
	}
	private void ObstacleSpawner()
	{
		// Integer Range(0, 2) excludes 2, so side is 0 or 1. 1 spawns a top obstacle at x 0.25 to
		// 1.5, and 0 spawns a bottom one at x -1.5 to -0.25, both at y 7.
		int side = UnityEngine.Random.Range(0, 2);
		if (side != 0)
		{
			if (side == 1)
			{
				UnityEngine.Object.Instantiate(this.topObstacle, new Vector2(UnityEngine.Random.Range(0.25f, 1.5f), 7f), Quaternion.identity);
			}
		}
		else
		{
			UnityEngine.Object.Instantiate(this.bottomObstacle, new Vector2(UnityEngine.Random.Range(-0.25f, -1.5f), 7f), Quaternion.identity);
		}
	}
	private void CoinSpawner()
	{
		// Integer Range(0, 5) yields 0 to 4, and 4 matches no case, so on average one tick in five
		// spawns no coin.
		switch (UnityEngine.Random.Range(0, 5))
		{
		case 0:
			UnityEngine.Object.Instantiate(this.coin, this.pos1.position, Quaternion.identity);
			break;
		case 1:
			UnityEngine.Object.Instantiate(this.coin, this.pos2.position, Quaternion.identity);
			break;
		case 2:
			UnityEngine.Object.Instantiate(this.coin, this.pos3.position, Quaternion.identity);
			break;
		case 3:
			UnityEngine.Object.Instantiate(this.coin, this.pos4.position, Quaternion.identity);
			break;
		}
	}
}
