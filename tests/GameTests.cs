using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static, so every test stays in this one class and starts afresh.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Time.time = 0f;
		GameManagerScript.ptoother = 0;
		GameManagerScript.deathCount = 3;
		Input.touches = new Touch[0];
		Engine.build = Program.Build;
	}

	private static string[] Texts()
	{
		return Engine.scene.Select(g => g.GetComponent<Text>()?.text).Where(t => t != null).ToArray();
	}

	[Fact]
	public void SplashOpensTheMenu()
	{
		Engine.Load("Preloader");
		Program.Run(2.5f);
		Assert.Contains("Highscore : 0", Texts());
	}
}
