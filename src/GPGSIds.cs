/*
 * Holds Play Games achievement and leaderboard ID strings as flat constant classes, one per title
 * and platform, with no behaviour of their own; gameController reads the hat leaderboard ID from
 * here.
 */
using UnityEngine;

/// <summary>
/// Play Games resource IDs; only the hat leaderboard is used by the game.
/// </summary>
public static class hatflip {
	public const string achievement_5 = "HATFLIP_ACHIEVEMENT_5_ID";
	/// <summary>
	/// gameController passes this one ID to both Social.ReportScore and ShowLeaderboardUI, so the
	/// reported score and the board that opens always refer to the same leaderboard.
	/// </summary>
	public const string leaderboard_hat_flip_challenge_2k17 = "HATFLIP_LEADERBOARD_ID";
	public const string achievement_1 = "HATFLIP_ACHIEVEMENT_1_ID";
	public const string achievement_2 = "HATFLIP_ACHIEVEMENT_2_ID";
	public const string achievement_3 = "HATFLIP_ACHIEVEMENT_3_ID";
	public const string achievement_4 = "HATFLIP_ACHIEVEMENT_4_ID";
}

/// <summary>
/// Repeats hatflip's values one for one; the two classes share nothing, so an ID edited in one
/// stays unchanged in the other.
/// </summary>
public static class hatflip_ios {
	public const string achievement_5 = "HATFLIP_ACHIEVEMENT_5_ID";
	public const string leaderboard_hat_flip_challenge_2k17 = "HATFLIP_LEADERBOARD_ID";
	public const string achievement_1 = "HATFLIP_ACHIEVEMENT_1_ID";
	public const string achievement_2 = "HATFLIP_ACHIEVEMENT_2_ID";
	public const string achievement_3 = "HATFLIP_ACHIEVEMENT_3_ID";
	public const string achievement_4 = "HATFLIP_ACHIEVEMENT_4_ID";
}


/// <summary>
/// Same ID set for another title; not referenced by the game.
/// </summary>
public static class bottleflip {
    public const string achievement_5 = "BOTTLEFLIP_ACHIEVEMENT_5_ID";
    public const string leaderboard_bottle_flip_challenge = "BOTTLEFLIP_LEADERBOARD_ID";
    public const string achievement_1 = "BOTTLEFLIP_ACHIEVEMENT_1_ID";
    public const string achievement_2 = "BOTTLEFLIP_ACHIEVEMENT_2_ID";
    public const string achievement_3 = "BOTTLEFLIP_ACHIEVEMENT_3_ID";
    public const string achievement_4 = "BOTTLEFLIP_ACHIEVEMENT_4_ID";
}

/// <summary>
/// Mirrors bottleflip with identical values, kept as a separate set of constants.
/// </summary>
public static class bottleflip_ios {
    public const string achievement_5 = "BOTTLEFLIP_ACHIEVEMENT_5_ID";
    public const string leaderboard_bottle_flip_challenge = "BOTTLEFLIP_LEADERBOARD_ID";
    public const string achievement_1 = "BOTTLEFLIP_ACHIEVEMENT_1_ID";
    public const string achievement_2 = "BOTTLEFLIP_ACHIEVEMENT_2_ID";
    public const string achievement_3 = "BOTTLEFLIP_ACHIEVEMENT_3_ID";
    public const string achievement_4 = "BOTTLEFLIP_ACHIEVEMENT_4_ID";
}
