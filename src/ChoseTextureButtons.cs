/*
 * Drives the skin selection screen. The arrow buttons step textureNumber through the skin arrays
 * and play a slide animation, and SetTexture copies that index's textures onto the model. Play
 * saves an owned skin and returns to the main room, or opens a purchase popup for a locked one.
 * BuyRoom spends coins, unlocks the skin in PlayerPrefs and saves it as the choice.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChoseTextureButtons : MonoBehaviour {

	public Animator anim;
	public GameObject btnPlay;
	public SkinnedMeshRenderer materialHolder;
	public GameObject lockIndicatior;
	[Space]
	public Texture[] textureBody;
	public Texture[] textureHead;
	public Texture[] textureTail;
	public Texture[] textureHair;
	[Space]
	public int textureNumber;

	private int texture1Cost = 500;
	private int texture2Cost = 500;
	private string roomClicked;

	private GameObject popupPanel;
	private GameObject moneyText;
	public static ChoseTextureButtons instance;

	void Start()
	{
		lockIndicatior = GameObject.Find("Lock Indicator");
		moneyText = GameObject.Find("CoinsNumber");
		HandlePlayButtonState();
		RefreshCoins();
		instance = this;
		// The stored value is the skin's index: 0, 1 or 2. Any other stored value keeps the
		// textureNumber set in the Inspector.
		if(PlayerPrefs.HasKey(Constants.TEXTURE_MATERIAL))
		{
			switch (PlayerPrefs.GetInt (Constants.TEXTURE_MATERIAL))
			{
			case 0:
				textureNumber = 0;
				break;
			case 1:
				textureNumber = 1;
				break;
			case 2:
				textureNumber = 2;
				break;
			}
		}
		SetTexture();
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnButton_Back();
		}
	}

	public void showPopup(string myText, bool okCancelTrue)
	{
		// Instantiates the PopupCanvas prefab from Resources. A true flag shows the OK/Cancel
		// group for a confirmation, and false shows the single OK group.
		popupPanel = ((GameObject)Instantiate(Resources.Load("PopupCanvas"))).transform.Find("PopupPanel").gameObject;
		var popupPanelScript = popupPanel.GetComponent<PopupPanel>();
		if (okCancelTrue)
		{
			popupPanelScript.okCancelGroup.SetActive(true);
		}
		else
		{
			popupPanelScript.okGroup.SetActive(true);
		}
		popupPanelScript.labelText.text = myText;
	}

	/// <summary>
	/// Acts only after OnButton_Texture1 has set roomClicked. With 600 coins and a cost of 500, the
	/// balance drops to 100, the unlock key is written and the white skin becomes the saved choice.
	/// </summary>
	public void BuyRoom()
	{
		if (roomClicked == Constants.TEXTURE_1)
		{
			// GetInt returns 0 for a missing key, so a player with no saved balance cannot buy.
			if (PlayerPrefs.GetInt("MyCoins") >= texture1Cost)
			{
				PlayerPrefs.SetInt("MyCoins", PlayerPrefs.GetInt("MyCoins")-texture1Cost);
				PlayerPrefs.SetInt(Constants.TEXTURE_1, 1);
				showPopup("White Tiger Purchased Successfully..!", false);
				RefreshCoins();
				HandlePlayButtonState();
				PlayerPrefs.SetInt(Constants.TEXTURE_MATERIAL, 1);
			}
			else
			{
				showPopup("You do not have enough coins to buy the White Tiger!", false);

			}
		}
	}

	public void OnButtonLeftArrow()
	{
		anim.SetTrigger("SlideToRight");
		// At the first skin the index stays, but the slide trigger still fires.
		if (textureNumber == 0)
		{
			HandlePlayButtonState();
		}
		else
		{
			textureNumber--;
			HandlePlayButtonState();
		}
	}

	public void OnButtonRightArrow()
	{
		anim.SetTrigger("SlideToLeft");
		if(textureNumber == textureBody.Length -1)
		{
			HandlePlayButtonState();
		}
		else
		{
			textureNumber++;
			HandlePlayButtonState();
		}
	}

	public void SetTexture()
	{
		// Every texture array needs more than textureNumber entries, or the lookup throws.
		materialHolder.materials[0].mainTexture = textureTail[textureNumber];
		materialHolder.materials[3].mainTexture = textureHair[textureNumber];
		materialHolder.materials[4].mainTexture = textureBody[textureNumber];
		materialHolder.materials[5].mainTexture = textureHead[textureNumber];
	}

	public void OnButton_DefaultTexture()
	{ 
		PlayerPrefs.SetInt(Constants.TEXTURE_MATERIAL, 0);
		OnButton_Back();
	}
	
	public void OnButton_Texture1()
	{        
		if(PlayerPrefs.HasKey(Constants.TEXTURE_1))
		{
			PlayerPrefs.SetInt(Constants.TEXTURE_MATERIAL, 1);
			OnButton_Back();
		}
		else
		{
			showPopup("Do you want to buy the White Tiger for " + texture1Cost + " coins?", true);
			roomClicked = Constants.TEXTURE_1;
		}
	}
	
	public void OnButton_Play()
	{
		// Only indices 0 and 1 act; any other index does nothing.
		switch (textureNumber)
		{
			case 0:
				OnButton_DefaultTexture();
				break;
			case 1:
				OnButton_Texture1();
				break;
		}
	}

	private void HandlePlayButtonState()
	{
		// For any index other than 0 or 1, the lock indicator keeps its previous state.
		if (textureNumber == 0)
		{
			lockIndicatior.SetActive(false);
		}
		else if (textureNumber == 1)
		{
			if(PlayerPrefs.HasKey(Constants.TEXTURE_1))
			{
				lockIndicatior.SetActive(false);
			}
			else
			{
				lockIndicatior.SetActive(true);
			}
		}
	}
	
	public void RefreshCoins()
	{
		moneyText.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("MyCoins");
	}

	public void OnButton_Back()
	{    	
		SceneManager.LoadScene(Scenes.MAIN_ROOM);
	}
}
