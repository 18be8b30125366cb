/*
 * Hides star at start. On Player contact, it plays the electric sound, spawns Set here, reveals
 * star and deactivates itself.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
	public GameObject star;

	public GameObject Set;

	private void Start()
	{
		star.SetActive(value: false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			SoundManager.instance.Electric();
			Object.Instantiate(Set, base.transform.position, Quaternion.identity);
			star.SetActive(value: true);
			base.gameObject.SetActive(value: false);
		}
	}
}
