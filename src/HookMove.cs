/*
 * Swings the hook between min_Z and max_Z degrees until PhiDao is called, then sends it out along
 * its own up axis and back. Each frame Update runs Rotate, getInput and MoveRope in that order.
 * can_Rotate switches between swinging and travelling, and moveDown picks outward or return
 * travel. Travel turns back at max_Y, at an absolute x of max_x or more, or when HookAttachedItem
 * is called. RopeReneder draws the rope only while the hook travels.
 */
using UnityEngine;

public class HookMove : MonoBehaviour
{
	[SerializeField]
	private float rotate_Angel;

	[SerializeField]
	private float rotate_Speed = 5f;

	private bool rotate_Right;

	private bool can_Rotate;

	public float min_Z = -55f;

	public float max_Z = 55f;

	public float move_Speed = 15f;

	[SerializeField]
	private float max_Y = 5f;

	private float max_x = 3.5f;

	private float inital_Move_Speed;

	private Vector3 inital;

	private bool moveDown;

	private bool Phi;

	private RopeReneder ropeRenderer;

	private void Awake()
	{
		ropeRenderer = GetComponent<RopeReneder>();
	}

	private void Start()
	{
		inital = base.transform.position;
		inital_Move_Speed = move_Speed;
		can_Rotate = true;
	}

	private void Update()
	{
		Rotate();
		getInput();
		MoveRope();
	}

	private void Rotate()
	{
		if (!can_Rotate)
		{
			return;
		}
		if (rotate_Right)
		{
			rotate_Angel += rotate_Speed * Time.deltaTime;
		}
		else
		{
			rotate_Angel -= rotate_Speed * Time.deltaTime;
		}
		base.transform.rotation = Quaternion.AngleAxis(rotate_Angel, Vector3.forward);
		// The angle can pass a limit by up to one frame's step before the direction flips; at 5
		// degrees per second and 0.02 s frames that is 0.1 degrees.
		if (rotate_Angel >= max_Z)
		{
			rotate_Right = false;
		}
		else if (rotate_Angel <= min_Z)
		{
			rotate_Right = true;
		}
	}

	private void getInput()
	{
		if (Phi)
		{
			PlayerAnim.instance.AttackAnim();
			Phi = false;
			// A throw requested while the hook is travelling is consumed but ignored; only a
			// swinging hook starts moving.
			if (can_Rotate)
			{
				can_Rotate = false;
				moveDown = true;
				SoundManager.instance.Hook();
			}
		}
	}

	private void MoveRope()
	{
		if (can_Rotate)
		{
			return;
		}
		if (!can_Rotate)
		{
			Vector3 position = base.transform.position;
			if (moveDown)
			{
				position += base.transform.up * Time.deltaTime * move_Speed;
			}
			else
			{
				position -= base.transform.up * Time.deltaTime * move_Speed;
			}
			base.transform.position = position;
			ropeRenderer.RenderLine(position, enableRenderer: true);
			if (position.y >= max_Y || Mathf.Abs(position.x) >= max_x)
			{
				moveDown = false;
			}
			// On its way back, the hook counts as home when floor(y) equals floor of the start y. For
			// example, a start y of -2.3 accepts any y in [-3, -2). It then snaps exactly back to the start.
			if (!moveDown && Mathf.Floor(position.y) == Mathf.Floor(inital.y))
			{
				can_Rotate = true;
				base.transform.position = inital;
				move_Speed = inital_Move_Speed;
				ropeRenderer.RenderLine(inital, enableRenderer: false);
				PlayerAnim.instance.IdelAnim();
			}
		}
	}

	public void HookAttachedItem()
	{
		moveDown = false;
	}

	public void PhiDao()
	{
		Phi = true;
	}
}
