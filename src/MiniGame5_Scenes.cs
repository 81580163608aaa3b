/*
 * Holds the scene names that the menu, music, game-over and leaderboard code load or compare
 * against; each must match a scene in the build settings.
 */
using UnityEngine;

public class MiniGame5_Scenes : MonoBehaviour 
{
	public static string MINI_GAME_5_EASY_SCENE = "MiniGame5_EasyScene";
	public static string MINI_GAME_5_NORMAL_SCENE = "MiniGame5_NormalScene";
	public static string MINI_GAME_5_HARD_SCENE = "MiniGame5_HardScene";
	public static string MINI_GAME_5_EXPERT_SCENE = "MiniGame5_ExpertScene";
	public static string MINI_GAME_5_GAMEOVER_SCENE = "MiniGame5_GameOver";
	public static string MINI_GAME_5_LEADERBOARD_SCENE = "MiniGame5_Leaderboard";
	public static string MINI_GAME_5_MAINMENU_SCENE = "MiniGame5_mainMenu";
}
