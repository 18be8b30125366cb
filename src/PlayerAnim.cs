/*
 * Singleton that plays the idle or attack Animator state by name from TagAnim. HookMove calls it
 * when the hook is thrown and when it returns.
 */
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

	public void IdelAnim()
	{
		anim.Play(TagAnim.Idle_anim);
	}

	public void AttackAnim()
	{
		anim.Play(TagAnim.Attack_anim);
	}
}
