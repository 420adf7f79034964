/*
 * Sets an obstacle's downward velocity once, at spawn, from the manager's current speed, so later
 * speed-ups affect only newer obstacles; it is destroyed below y -10.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour
{
	private Rigidbody2D myRigidbody;

	private GameManagerScript gameManager;

	private void Start()
	{
		this.gameManager = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
		this.myRigidbody = base.gameObject.GetComponent<Rigidbody2D>();
		this.myRigidbody.velocity = new Vector2(0f, this.gameManager.speed);
	}
	// Update is called once per frame
	private void Update()
	{
		if (base.transform.position.y <= -10f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
