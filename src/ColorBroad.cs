/*
 * Cycles the sprite's color through hues, stepping the hue by 0.1 each second and wrapping to 0 at
 * 1.
 */
using UnityEngine;

public class ColorBroad : MonoBehaviour
{
	private SpriteRenderer sp;

	private float huevalue;

	private void Awake()
	{
		// Integer Range excludes 10, so the start hue is one of 0, 0.05, … 0.45.
		huevalue = Random.Range(0, 10) / 20f;
		InvokeRepeating("SetBGcolor", 1f, 1f);
	}

	private void Start()
	{
		sp = GetComponent<SpriteRenderer>();
		SetBGcolor();
	}

	private void Update()
	{
	}

	private void SetBGcolor()
	{
		sp.material.color = Color.HSVToRGB(huevalue, 0.9f, 0.9f);
		huevalue += 0.1f;
		if (huevalue >= 1f)
		{
			huevalue = 0f;
		}
	}
}
