/*
 * Pause and Resum toggle the pause panel and timeScale; each acts only from the opposite state, so
 * a repeated press does nothing.
 */
using UnityEngine;

public class PauseController : MonoBehaviour
{
	public GameObject pause;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Pause()
	{
		if (Time.timeScale == 1f)
		{
			pause.SetActive(value: true);
			Time.timeScale = 0f;
		}
	}

	public void Resum()
	{
		if (Time.timeScale == 0f)
		{
			pause.SetActive(value: false);
			Time.timeScale = 1f;
		}
	}
}
