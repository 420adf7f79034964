using UnityEngine;

public class Background : MonoBehaviour
{
	public float speed;

	private void Start()
	{
	}
	// Update is called once per frame
	private void Update()
	{
		// Offset grows with elapsed time, so the texture scrolls at a constant rate set by speed.
		Vector2 offset = new Vector2(0f, Time.time * this.speed);
		base.GetComponent<Renderer>().material.mainTextureOffset = offset;
	}
}
