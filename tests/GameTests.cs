using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Object;

// The engine stand-in's state is static, so every test stays in this one class and starts afresh.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		// Coroutine and timer due times are compared with this clock, which would otherwise run on
		// from the previous test.
		Time.time = 0f;
		GameManagerScript.lastScore = 0;
		GameManagerScript.deathCount = 3;
		// Seeded, so that the first coin interval draws a spot.
		UnityEngine.Random.InitState(1);
		Input.touches = new Touch[0];
		Engine.build = Program.Build;
	}

	private static string[] Texts()
	{
		// Texts come in scene order, which is Build's creation order: on the menu that is
		// Highscore, LastScore, then Coins.
		return Engine.scene.Select(g => g.GetComponent<Text>()?.text).Where(t => t != null).ToArray();
	}

	private static GameObject Find(string tag)
	{
		return GameObject.FindGameObjectWithTag(tag);
	}

	private static void Touch(float x)
	{
		// Screen height 960 is the vertical centre. x is in pixels, so 1000 lands (1000 - 540) /
		// 192, about 2.40 units right of the camera.
		Input.touches = new[] { new Touch { position = new Vector2(x, 960f) } };
	}

	// The game scene with the stored car, after its first frame.
	private static GameManagerScript Play(int car = 1)
	{
		PlayerPrefs.SetInt("car", car);
		Engine.Load("Main");
		Engine.Frame();
		return FindObjectOfType<GameManagerScript>();
	}

	[Fact]
	public void SplashOpensTheMenu()
	{
		Engine.Load("Preloader");
		Program.Run(2.5f);
		Assert.Contains("Highscore : 0", Texts());
	}

	[Fact]
	public void MenuShowsWhatIsStored()
	{
		PlayerPrefs.SetInt("highscore", 7);
		PlayerPrefs.SetInt("coins", 30);
		GameManagerScript.lastScore = 4;
		Engine.Load("Menu");
		Engine.Frame();
		Assert.Equal(new[] { "Highscore : 7", "Score : 4", "x30" }, Texts());
		Assert.Equal(1, PlayerPrefs.GetInt("car"));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		Engine.Load("Menu");
		FindObjectOfType<menu>().Settings();
		// LoadScene only marks the scene, so the frame is what swaps it.
		Engine.Frame();
		Assert.NotNull(FindObjectOfType<Settings>());
		FindObjectOfType<menu>().backfset();
		Engine.Frame();
		Assert.Null(FindObjectOfType<Settings>());
		FindObjectOfType<menu>().CarShop();
		Engine.Frame();
		Assert.NotNull(FindObjectOfType<Carshop>());
		Engine.Load("Menu");
		menu menu = FindObjectOfType<menu>();
		menu.PlayGame();
		Assert.True(menu.src.isPlaying);
		Engine.Frame();
		Assert.NotNull(FindObjectOfType<GameManagerScript>());
	}

	[Fact]
	public void RewardedAdAddsFiftyCoins()
	{
		Engine.Load("Menu");
		FindObjectOfType<menu>().Reward();
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void SettingsStoreAndClampTheSliders()
	{
		PlayerPrefs.SetFloat("sens", 50f);
		PlayerPrefs.SetFloat("carloc", 3f);
		Engine.Load("Settings");
		Engine.Frame();
		// Stored values outside the slider ranges are expected back clamped: 50 to the maximum 10,
		// and 3 to the maximum 0.
		Assert.Equal(10f, PlayerPrefs.GetFloat("sens"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("carloc"));
		GameObject.Find("Sensitivity").GetComponent<Slider>().value = 6.5f;
		GameObject.Find("CarHeight").GetComponent<Slider>().value = -1.234f;
		Engine.Frame();
		Assert.Equal(6.5f, PlayerPrefs.GetFloat("sens"));
		Assert.Equal(-1.234f, PlayerPrefs.GetFloat("carloc"));
		// The two settings labels come first in scene order, and -1.234 is expected to show as
		// -1.23.
		Assert.Equal(new[] { "6.5", "-1.23" }, Texts().Take(2));
	}

	[Fact]
	public void CarShopSellsCarTwoForAThousandCoins()
	{
		Engine.Load("Carshop");
		Carshop shop = FindObjectOfType<Carshop>();
		PlayerPrefs.SetInt("coins", 999);
		shop.purchasec2();
		Engine.Frame();
		// 999 is one short, so the coins and the button are expected to stay.
		Assert.Equal(999, PlayerPrefs.GetInt("coins"));
		Assert.NotNull(GameObject.Find("Car2Button"));
		PlayerPrefs.SetInt("coins", 1000);
		shop.purchasec2();
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Null(GameObject.Find("Car2Button"));
		Engine.Frame();
		shop.back();
		Engine.Frame();
		Assert.NotNull(FindObjectOfType<menu>());
	}

	[Theory]
	[InlineData(1, "Car(Clone)")]
	[InlineData(2, "Car2(Clone)")]
	public void GameSpawnsTheStoredCar(int car, string name)
	{
		PlayerPrefs.SetInt("coins", 20);
		GameManagerScript game = Play(car);
		// The tagged prefabs stay out of the scene, so the tag finds only the spawned clone.
		Assert.Equal(name, Find("Car").name);
		Assert.Equal(car, game.health);
		Assert.Equal("x20", game.mycoinGUI.text);
		Assert.True(game.src.isPlaying);
	}

	[Fact]
	public void WallsFallFromTheTopAndGoBelowTheScreen()
	{
		Play();
		Program.Run(2.05f);
		Vector3 wall = Find("Bad").transform.position;
		Assert.InRange(wall.y, 6.8f, 6.99f);
		Assert.InRange(Math.Abs(wall.x), 0.25f, 1.5f);
		Find("Bad").transform.position = new Vector3(0f, -10f, 0f);
		Engine.Frame();
		Assert.Null(Find("Bad"));
	}

	[Fact]
	public void CoinsFallFromASpotAndLeaveWalls()
	{
		Play();
		Program.Run(0.3f);
		GameObject coin = Find("Coin");
		// The coin starts exactly on one of the four spawn columns that Build places at y 7.
		Assert.Contains(coin.transform.position.x, new[] { -2.1f, -0.7f, 0.7f, 2.1f });
		Assert.True(coin.transform.position.y < 7f);
		Program.Run(1.8f);
		coin.transform.position = Find("Bad").transform.position;
		Engine.Frame();
		Assert.Null(Find("Coin"));
	}

	[Fact]
	public void TouchSteersTheCarAtItsHeight()
	{
		PlayerPrefs.SetFloat("carloc", -2f);
		Play();
		Touch(1000f);
		Program.Run(0.5f);
		Vector3 car = Find("Car").transform.position;
		Assert.InRange(car.x, 0.5f, 2.39f);
		Assert.Equal(-2f, car.y);
	}

	[Fact]
	public void PassingAGapScoresAndSpeedsUpLaterWalls()
	{
		GameManagerScript game = Play();
		Program.Run(2.05f);
		// A wall left of centre has its gap on the right.
		Touch(540f - Math.Sign(Find("Bad").transform.position.x) * 442f);
		Program.Run(3.5f);
		Assert.Equal(1, game.myScore);
		Assert.Equal("1", game.myScoreGUI.text);
		Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
		Program.Run(1.5f);
		// The highest wall is the one spawned last.
		GameObject newest = Engine.scene.Where(g => g.tag == "Bad").OrderBy(g => g.transform.position.y).Last();
		Assert.Equal(-3f, newest.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void PickingUpACoinAddsFive()
	{
		PlayerPrefs.SetInt("coins", 10);
		GameManagerScript game = Play();
		Program.Run(0.3f);
		Find("Coin").transform.position = Find("Car").transform.position;
		Engine.Frame();
		Assert.Equal(15, PlayerPrefs.GetInt("coins"));
		Assert.Equal("x15", game.mycoinGUI.text);
	}

	[Fact]
	public void CrashEndsTheRunUnlessCarTwoHasHealthLeft()
	{
		Play().myScore = 4;
		Program.Run(4.6f);
		Assert.Null(Find("Car"));
		Assert.NotNull(FindObjectOfType<GameManagerScript>());
		Program.Run(0.5f);
		Assert.Contains("Score : 4", Texts());
		// Car 2 starts with a health of 2, as GameSpawnsTheStoredCar checks, so the same run is
		// expected to leave it alive with 1.
		GameManagerScript game = Play(2);
		Program.Run(4.6f);
		Assert.NotNull(Find("Car"));
		Assert.Equal(1, game.health);
	}

	[Fact]
	public void ThirdCrashShowsTheInterstitialAd()
	{
		GameManagerScript.deathCount = 1;
		System.IO.StringWriter output = new System.IO.StringWriter();
		Console.SetOut(output);
		Play();
		Program.Run(4.6f);
		Assert.Contains("Ad: video", output.ToString());
		Assert.Equal(3, GameManagerScript.deathCount);
	}

	[Fact]
	public void BackgroundScrollsAtItsSpeed()
	{
		Play();
		Material material = FindObjectOfType<Renderer>().material;
		Program.Run(1f);
		float offset = material.mainTextureOffset.y;
		Program.Run(1f);
		// Compared to three decimals: 0.1 of offset per second of scrolling.
		Assert.Equal(0.1f, material.mainTextureOffset.y - offset, 3);
	}
}
