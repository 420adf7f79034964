/*
 * Moves the player car toward the first touch, at the height and smoothing rate chosen in
 * Settings, and reports hits to the game manager: obstacles cost health, coins add coins, and
 * leaving a scoring trigger raises the score and speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{
	public float speed;

	public float ypos;

	public Vector3 myposition;

	private GameManagerScript gameManager;

	public int health;

	public ParticleSystem wallbreak;

	private void Start()
	{
		this.ypos = PlayerPrefs.GetFloat("carloc");
		this.speed = PlayerPrefs.GetFloat("sens");
		this.gameManager = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		base.transform.position = new Vector3(base.transform.position.x, this.ypos, base.transform.position.z);
	}
	// Update is called once per frame
	private void Update()
	{
		// Reread each frame from PlayerPrefs; a sensitivity below 2, including an unset key read
		// as 0, is raised to 2.
		this.ypos = PlayerPrefs.GetFloat("carloc");
		this.speed = PlayerPrefs.GetFloat("sens");
		if (this.speed < 2f)
		{
			this.speed = 2f;
		}
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			Vector3 point = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 10f));
			this.myposition = new Vector3(point.x, this.ypos, point.z);
			// Lerp by speed times deltaTime moves a fraction of the remaining distance: at speed 2
			// and 60 fps, that is about 3% per frame.
			base.transform.position = Vector3.Lerp(base.transform.position, this.myposition, this.speed * Time.deltaTime);
		}
	}
	private void OnTriggerEnter2D(Collider2D target)
	{
		if (target.tag == "Bad")
		{
			this.gameManager.die();
			UnityEngine.Object.Instantiate(this.wallbreak, target.gameObject.transform.position, base.gameObject.transform.rotation);
			UnityEngine.Object.Destroy(target.gameObject);
		}
		else if (target.tag == "Coin")
		{
			Debug.Log("Point");
			UnityEngine.Object.Destroy(target.gameObject);
			this.gameManager.GmAddCoin();
		}
	}
	private void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.name == "Collide")
		{
			this.gameManager.GmAddScore();
			// Each point also makes the shared speed 0.5 more negative, for example from -2.5 to
			// -3.0.
			this.gameManager.speed += -0.5f;
		}
	}
}
