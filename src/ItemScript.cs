/*
 * Scores its item whenever it is disabled: OnDisable passes ScroreValue to
 * GameplayManager.DisplayScore, so deactivation by the hook and by the four tags handled here all
 * count. Each of those tags also spawns the party effect at the item's position.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour
{
	public GameObject party;

	public int ScroreValue;

	private void OnDisable()
	{
		GameplayManager.instance.DisplayScore(ScroreValue);
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Kiem")
		{
			base.gameObject.SetActive(value: false);
			Object.Instantiate(party, base.transform.position, Quaternion.identity);
		}
		if (other.gameObject.tag == "Star")
		{
			Object.Instantiate(party, base.transform.position, Quaternion.identity);
			base.gameObject.SetActive(value: false);
		}
		if (other.gameObject.tag == "ThienThach")
		{
			Object.Instantiate(party, base.transform.position, Quaternion.identity);
			base.gameObject.SetActive(value: false);
		}
		if (other.gameObject.tag == "MuiTen")
		{
			Object.Instantiate(party, base.transform.position, Quaternion.identity);
			base.gameObject.SetActive(value: false);
		}
	}
}
