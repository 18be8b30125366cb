/*
 * Hides SaoBang at start. When the Player enters this trigger, it hides Egg, spawns partiDestroy
 * here, reveals SaoBang, plays its sound and deactivates itself.
 */
using UnityEngine;

public class Saobang : MonoBehaviour
{
	public GameObject SaoBang;

	public GameObject Egg;

	public GameObject partiDestroy;

	private void Start()
	{
		SaoBang.SetActive(value: false);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			Egg.SetActive(value: false);
			Object.Instantiate(partiDestroy, base.transform.position, Quaternion.identity);
			SaoBang.SetActive(value: true);
			SoundManager.instance.SaoBangg();
			base.gameObject.SetActive(value: false);
		}
	}
}
