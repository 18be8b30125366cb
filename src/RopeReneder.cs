/*
 * Draws the rope as a two-point LineRenderer from startPosition to a given end. The line stays
 * hidden from Awake until the first enabled call.
 */
using UnityEngine;

public class RopeReneder : MonoBehaviour
{
	private LineRenderer lineRenderer;

	[SerializeField]
	private Transform startPosition;

	private float line_Width = 0.05f;

	private void Awake()
	{
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.startWidth = line_Width;
		lineRenderer.enabled = false;
	}

	private void Start()
	{
	}

	public void RenderLine(Vector3 endPosition, bool enableRenderer)
	{
		if (enableRenderer)
		{
			if (!lineRenderer.enabled)
			{
				lineRenderer.enabled = true;
			}
			lineRenderer.positionCount = 2;
		}
		else
		{
			lineRenderer.positionCount = 0;
			if (lineRenderer.enabled)
			{
				lineRenderer.enabled = false;
			}
		}
		// Each draw moves startPosition itself to z = -10 and flattens the end point to z = 0
		// before both points are set.
		if (lineRenderer.enabled)
		{
			Vector3 position = startPosition.position;
			position.z = -10f;
			startPosition.position = position;
			endPosition.z = 0f;
			lineRenderer.SetPosition(0, startPosition.position);
			lineRenderer.SetPosition(1, endPosition);
		}
	}
}
