/// <summary>
/// Exposes localized message strings as properties. Each one calls Context.GetText on every access,
/// so the current language's text is returned. NoSpaceForHero reads the key "NoSpaceForPlant".
/// </summary>
internal static class Texts
{
	public static string NoCoins { get { return Context.GetText("NoCoins", null); } }
	public static string NoGems { get { return Context.GetText("NoGems", null); } }
	public static string ADNotReady { get { return Context.GetText("ADNotReady", null); } }
	public static string NoSpaceForHero { get { return Context.GetText("NoSpaceForPlant", null); } }
	public static string TrashTip { get { return Context.GetText("TrashTip", null); } }
	public static string RankLocked { get { return Context.GetText("RankLocked", null); } }
	public static string InvalidName { get { return Context.GetText("InvalidName", null); } }
	public static string guideOver { get { return Context.GetText("guideOver", null); } }
}
