/*
 * Moves toward a randomly chosen entry of moveSpots. Once within 0.2 units, it waits statWaitTime
 * seconds and then picks another spot, which may be the same one.
 */
using UnityEngine;

public class Patrol : MonoBehaviour
{
	public float speed;

	public Transform[] moveSpots;

	private int randomSpot;

	private float waitTime;

	public float statWaitTime;

	private void Start()
	{
		waitTime = statWaitTime;
		// Integer Range excludes its upper bound, so the index stays inside the array.
		randomSpot = Random.Range(0, moveSpots.Length);
	}

	private void Update()
	{
		base.transform.position = Vector2.MoveTowards(base.transform.position, moveSpots[randomSpot].position, speed * Time.deltaTime);
		if (Vector2.Distance(base.transform.position, moveSpots[randomSpot].position) < 0.2f)
		{
			if (waitTime <= 0f)
			{
				randomSpot = Random.Range(0, moveSpots.Length);
				waitTime = statWaitTime;
			}
			else
			{
				waitTime -= Time.deltaTime;
			}
		}
	}
}
