/// <summary>
/// Groups string constants naming achievement and leaderboard IDs plus a package name, so other
/// code can refer to them by field rather than by repeated literals. Because these are const, their
/// values are copied into calling code at compile time, so changing one means rebuilding everything
/// that uses it.
/// </summary>
public static class CubeStory
{
	public const string achievement_perfectionist = "ACHIEVEMENT_ID_PERFECTIONIST";
	public const string achievement_tracker = "ACHIEVEMENT_ID_TRACKER";
	public const string achievement_acrobat = "ACHIEVEMENT_ID_ACROBAT";
	/// <summary>
	/// Only entry that is not an achievement or leaderboard ID; the fields follow no grouping or
	/// order.
	/// </summary>
	public const string package_name = "com.ixrifen.cubestory";
	public const string achievement_coins_1 = "ACHIEVEMENT_ID_COINS_1";
	public const string achievement_coins_2 = "ACHIEVEMENT_ID_COINS_2";
	public const string achievement_lord_of_platforms = "ACHIEVEMENT_ID_LORD_OF_PLATFORMS";
	public const string achievement_keep_going = "ACHIEVEMENT_ID_KEEP_GOING";
	public const string achievement_finter = "ACHIEVEMENT_ID_FINTER";
	public const string achievement_keep_trying = "ACHIEVEMENT_ID_KEEP_TRYING";
	public const string achievement_never_give_up = "ACHIEVEMENT_ID_NEVER_GIVE_UP";
	public const string achievement_d2 = "ACHIEVEMENT_ID_D2";
	public const string achievement_expert = "ACHIEVEMENT_ID_EXPERT";
	public const string achievement_birth_of_a_hero = "ACHIEVEMENT_ID_BIRTH_OF_A_HERO";
	public const string achievement_try_again = "ACHIEVEMENT_ID_TRY_AGAIN";
	public const string achievement_treasure_hunter = "ACHIEVEMENT_ID_TREASURE_HUNTER";
	public const string achievement_back_from_the_dead = "ACHIEVEMENT_ID_BACK_FROM_THE_DEAD";
	public const string achievement_big_spender = "ACHIEVEMENT_ID_BIG_SPENDER";
	public const string achievement_and_so_it_begins = "ACHIEVEMENT_ID_AND_SO_IT_BEGINS";
	public const string achievement_d1 = "ACHIEVEMENT_ID_D1";
	public const string achievement_coins_3 = "ACHIEVEMENT_ID_COINS_3";
	public const string achievement_d3 = "ACHIEVEMENT_ID_D3";
	/// <summary>
	/// Sole leaderboard ID here; every other ID field names an achievement.
	/// </summary>
	public const string leaderboard_highest_score = "LEADERBOARD_ID_HIGHEST_SCORE";
	public const string achievement_it_never_ends = "ACHIEVEMENT_ID_IT_NEVER_ENDS";
}
