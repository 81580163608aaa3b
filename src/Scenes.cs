/*
 * Holds the scene names that the rooms and the mini games load or compare against. GYM_ROOM and
 * PLAYGROUND_ROOM are also the PlayerPrefs keys that mark those rooms as bought.
 */
using UnityEngine;

public class Scenes : MonoBehaviour 
{
	public static string MAIN_ROOM = "MainRoom";
	public static string BATH_ROOM = "BathRoom";
	public static string BED_ROOM = "BedRoom";
	public static string GYM_ROOM = "Gym";
	public static string PLAYGROUND_ROOM = "PlayGround";
	public static string MINI_GAMES_SCENE = "MiniGames";
	public static string FREE_COINS_SCENE = "FreeCoins";
	public static string MINI_GAME_4 = "MiniGame4";
	public static string PREVIOUS_LOADED_LEVEL = "PreviousLoadedLevel";
}
