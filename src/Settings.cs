/*
 * Binds two sliders to saved preferences: car height and touch sensitivity are written back to
 * PlayerPrefs each frame and shown as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	public Slider sliderc;

	public Slider sliders;

	public Text loctext;

	public Text senstext;

	private void Start()
	{
		this.sliders.value = 2f;
        this.sliderc.value = PlayerPrefs.GetFloat("carloc");
		this.sliders.value = PlayerPrefs.GetFloat("sens");
	}
	// Update is called once per frame
	private void Update()
	{
		PlayerPrefs.SetFloat("sens", this.sliders.value);
		this.senstext.text = this.sliders.value.ToString();
        PlayerPrefs.SetFloat("carloc",this.sliderc.value);
        // F2 shows two decimals, for example 1.5 as 1.50.
        this.loctext.text = this.sliderc.value.ToString("F2");

	}
}
