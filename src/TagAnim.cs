/// <summary>
/// These are Animator state names.
/// </summary>
public class TagAnim
{
	public const string Idle_anim = "idel";

	public const string Attack_anim = "chem";
}
