/*
 * Spins the object around Z at rotationSpeed degrees per second. Every rotationTime seconds it
 * reverses direction about half the time.
 */
using UnityEngine;

public class RDposition : MonoBehaviour
{
	[SerializeField]
	public float rotationSpeed;

	public float rotationTime;

	private void Start()
	{
		Invoke("ChangeRotation", rotationTime);
	}

	private void ChangeRotation()
	{
		if (Random.value > 0.5f)
		{
			rotationSpeed = -rotationSpeed;
		}
		Invoke("ChangeRotation", rotationTime);
	}

	private void Update()
	{
		base.transform.Rotate(new Vector3(0f, 0f, rotationSpeed * Time.deltaTime));
	}
}
