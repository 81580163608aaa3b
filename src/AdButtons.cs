/*
 * The buttons of the mini games and free coins screens that go through the AdvertisementsManager,
 * which lives on from the first scene. A mini game's button shows the play interstitial and loads
 * that game's first scene; the rewarded video button shows a rewarded video, which pays coins when
 * watched; Back shows the exit interstitial and returns to the room that opened the screen (kept
 * by RoomUIManager in previousLoadedLevel), or to the main room when none is kept.
 */
using UnityEngine;

public class AdButtons : MonoBehaviour
{
	public void OnButton_MiniGame(string sceneName)
	{
		AdvertisementsManager.instance.ShowPlayInterstitial();
		Application.LoadLevel(sceneName);
	}

	public void OnButton_RewardedVideo()
	{
		AdvertisementsManager.instance.ShowRewardedVideo();
	}

	public void OnButton_Back()
	{
		AdvertisementsManager.instance.ShowMiniGamesExitInterstitial();
		Application.LoadLevel(RoomUIManager.previousLoadedLevel ?? Scenes.MAIN_ROOM);
	}
}
