/// <summary>
/// 游戏文本
/// </summary>
public class Language
{
	/// <summary>
	/// 称号: rank titles by monsters killed, lowest first; Config.Getachievement picks one
	/// (0-99, 100-299, 300-599, 600-999, 1000-1499, 1500-2099, 2100-2799, 2800-3599, 3600-4499,
	/// 4500 and up).
	/// </summary>
	public static string[] achievement = {
		"见习法师",
		"初级法师",
		"中级法师",
		"高级法师",
		"魔导士",
		"大魔导士",
		"魔导师",
		"大魔导师",
		"法圣",
		"法神"
	};
}
