using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Carshop : MonoBehaviour
{
	public Button car2;

	public int car;

	private void Start()
	{
	}
	// Update is called once per frame
	private void Update()
	{
		// A stored car of 0 means none chosen yet, so it is promoted to car 1 and written back
		// every frame.
		this.car = PlayerPrefs.GetInt("car");
		if (this.car == 0)
		{
			this.car++;
		}
		// Car 2 already owned, so its purchase button is removed while it is still there.
		if (this.car == 2 && this.car2 != null)
		{
			UnityEngine.Object.Destroy(this.car2.gameObject);
		}
		PlayerPrefs.SetInt("car", this.car);
	}
	public void purchasec2()
	{
		int coins = PlayerPrefs.GetInt("coins");
		// Costs 1000 coins; with fewer nothing is deducted or granted.
		if (coins >= 1000)
		{
			coins -= 1000;
			PlayerPrefs.SetInt("coins", coins);
			PlayerPrefs.SetInt("car", 2);
			UnityEngine.Object.Destroy(this.car2.gameObject);
		}
	}
	public void back()
	{
		SceneManager.LoadScene("Menu");
	}
}
