/*
 * Hides Kiem at start. When the Player enters this trigger, it hides Egg, spawns partiDestroy
 * here, reveals Kiem, plays its sound and deactivates itself so it stops reacting.
 */
using UnityEngine;

public class FallEgg : MonoBehaviour
{
	public GameObject Kiem;

	public GameObject Egg;

	public GameObject partiDestroy;

	private void Start()
	{
		Kiem.SetActive(value: false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			Egg.SetActive(value: false);
			Object.Instantiate(partiDestroy, base.transform.position, Quaternion.identity);
			Kiem.SetActive(value: true);
			SoundManager.instance.kiem();
			base.gameObject.SetActive(value: false);
		}
	}
}
