/*
 * Blinks the egg object in an endless coroutine started at Start: on for 2 seconds, then off for
 * 3. IsActive is set once the loop begins.
 */
using System.Collections;
using UnityEngine;

public class Egg : MonoBehaviour
{
	public GameObject egg;

	public bool IsActive;

	private void Start()
	{
		StartCoroutine(Hide(2f, 3f));
	}

	private void StopFlames()
	{
		StopCoroutine("Hide");
		IsActive = false;
		egg.SetActive(false);
	}

	private IEnumerator Hide(float HideTime, float waitTime)
	{
		IsActive = true;
		while (true)
		{
			egg.SetActive(true);
			yield return new WaitForSeconds(HideTime);
			egg.SetActive(false);
			yield return new WaitForSeconds(waitTime);
		}
	}
}
