using UnityEngine;

public class PlayerAnim : MonoBehaviour
{
	public static PlayerAnim instance;

	private Animator anim;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		anim = GetComponent<Animator>();
	}

	/// <summary>
	/// These state names equal the TagAnim constants.
	/// </summary>
	public void IdelAnim()
	{
		anim.Play("idel");
	}

	public void AttackAnim()
	{
		anim.Play("chem");
	}
}
