/*
 * Reacts to what the hook touches. A fruit-tagged collider is parented and snapped to itemHolder,
 * then the holder's first child is detached and deactivated with a pull sound and particles, and
 * the hook is told to return. For objects carrying ItemScript, that deactivation adds their score.
 * A Diamon-tagged collider hides Playerr, spawns partiDestroy and plays its sound.
 */
using UnityEngine;

public class HookScript : MonoBehaviour
{
	[SerializeField]
	private Transform itemHolder;

	private bool itemAtatached;

	private HookMove hookMove;

	public GameObject partycle;

	public GameObject partiDestroy;

	public GameObject Playerr;

	private void Awake()
	{
		hookMove = GetComponentInParent<HookMove>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == Tags.Cam || other.tag == Tags.Nho || other.tag == Tags.Tao || other.tag == Tags.DuaHau || other.tag == Tags.Chanh || other.tag == Tags.DauTay || other.tag == Tags.TaoVang)
		{
			itemAtatached = true;
			other.transform.parent = itemHolder;
			other.transform.position = itemHolder.position;
			if (itemAtatached)
			{
				itemAtatached = false;
				Transform child = itemHolder.GetChild(0);
				child.gameObject.SetActive(value: false);
				child.parent = null;
				SoundManager.instance.Pull();
				Object.Instantiate(partycle, base.transform.position, Quaternion.identity);
			}
			hookMove.HookAttachedItem();
			SoundManager.instance.Ghim();
		}
		if (other.tag == Tags.Diamon)
		{
			Playerr.SetActive(value: false);
			Object.Instantiate(partiDestroy, base.transform.position, Quaternion.identity);
			SoundManager.instance.GayDao();
		}
	}
}
