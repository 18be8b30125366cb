/*
 * Hides ThienThac at start. When the Player enters this trigger, it hides Egg, spawns partiDestroy
 * here, reveals ThienThac, plays the VuNoLon sound and deactivates itself.
 */
using UnityEngine;

public class ThienThach : MonoBehaviour
{
	public GameObject ThienThac;

	public GameObject Egg;

	public GameObject partiDestroy;

	private void Start()
	{
		ThienThac.SetActive(value: false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			Egg.SetActive(value: false);
			Object.Instantiate(partiDestroy, base.transform.position, Quaternion.identity);
			ThienThac.SetActive(value: true);
			SoundManager.instance.VuNoLon();
			base.gameObject.SetActive(value: false);
		}
	}
}
