using UnityEngine.UI;
/// <summary>
/// The values the menu shares with the other scenes of the game.
/// </summary>
public static class PlayerPref {

	public static int TotalDoller;
	public static int TotalMedal;
	public static int TotalArmor;
	public static int TotalGrenade;
	public static int primarygun;
	public static int secondarygun;
	public static int LevelNo;
	public static int MissionNo;
	public static int TotalQuest;
	public static Slider Menu_Loading;
}
