/*
 * Fades a splash canvas group and then loads the menu, driven entirely by time since startup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Preloader : MonoBehaviour
{
	private CanvasGroup fadeGroup;

	private float loadTime;

	private float minimumLogoTime = 1f;

	private void Start()
	{
		this.fadeGroup = UnityEngine.Object.FindObjectOfType<CanvasGroup>();
		this.fadeGroup.alpha = 1f;
		if (Time.time < this.minimumLogoTime)
		{
			this.loadTime = this.minimumLogoTime;
		}
		else
		{
			this.loadTime = Time.time;
		}
	}

	private void Update()
	{
		if (Time.time < this.minimumLogoTime)
		{
			this.fadeGroup.alpha = 1f - Time.time;
		}
		if (Time.time > this.minimumLogoTime && this.loadTime != 0f)
		{
			// After the first second the alpha climbs back up from 0 and reaches 1 near two
			// seconds, which triggers the menu load.
			this.fadeGroup.alpha = Time.time - this.minimumLogoTime;
			if (this.fadeGroup.alpha >= 1f)
			{
				SceneManager.LoadScene("Menu");
			}
		}
	}
}
