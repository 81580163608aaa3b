/*
 * The popup of the PopupCanvas prefab: a label with either an OK button or Yes and No. While it is
 * open isPopupPanelActive holds the rooms' buttons back. Yes buys what the scene's manager asked
 * about; every answer closes the popup and destroys its canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupPanel : MonoBehaviour 
{
	public static bool isPopupPanelActive;

	public GameObject okGroup;
	public GameObject okCancelGroup;
	public Text labelText;

	void OnEnable()
	{
		isPopupPanelActive = true;
	}

	public void OK()
	{
		Close();
	}

	public void Yes()
	{
		Close();
		if(RoomUIManager.instance != null)
		{
			RoomUIManager.instance.BuyRoom();
		}
		else if(ChoseTextureButtons.instance != null)
		{
			ChoseTextureButtons.instance.BuyRoom();
		}
	}

	public void No()
	{
		Close();
	}

	void Close()
	{
		isPopupPanelActive = false;
		Destroy(transform.root.gameObject);
	}
}
