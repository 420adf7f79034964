/*
 * Moves a spawned coin downward every frame at nearly the manager's fall speed, and destroys it
 * below the screen or when it overlaps an obstacle.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{
	private Rigidbody2D rigid;

	private GameManagerScript gameManager;

	public ParticleSystem part;

	private void Start()
	{
		this.gameManager = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		this.rigid = base.GetComponent<Rigidbody2D>();
	}
	// Update is called once per frame
	private void Update()
	{
		// Speed is negative, so adding 0.125 slows coins slightly: at -2.5 they fall at -2.375.
		this.rigid.velocity = new Vector2(0f, this.gameManager.speed + 0.125f);
		if (base.transform.position.y <= -10f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Bad")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
