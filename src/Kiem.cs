/*
 * Pushes its Rigidbody2D along its local right axis with a force of speed every frame.
 */
using UnityEngine;

public class Kiem : MonoBehaviour
{
	public float speed;

	private Rigidbody2D rb;

	private void Start()
	{
		rb = GetComponent<Rigidbody2D>();
	}

	private void Update()
	{
		rb.AddForce(base.transform.right * speed);
	}
}
