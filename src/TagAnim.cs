/// <summary>
/// These are Animator state names. PlayerAnim uses equal literals, so the two must be changed
/// together.
/// </summary>
public class TagAnim
{
	public const string Idle_anim = "idel";

	public const string Attack_anim = "chem";
}
