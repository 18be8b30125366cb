/// <summary>
/// These must match the tag names set in the editor.
/// </summary>
public class Tags
{
	public const string Tao = "tao";

	public const string Nho = "nho";

	public const string Chanh = "chanh";

	public const string Cam = "cam";

	public const string DuaHau = "duahau";

	public const string DauTay = "dautay";

	public const string Chung = "chung";

	public const string TaoVang = "taovang";

	public const string Diamon = "diamon";

	public const string DeliverItem = "deliverItem";
}
