using UnityEngine;

public class FirstPanelController : MonoBehaviour {
    public GameObject StartGameObject;
    //This class is used to start the Game
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    public void ContinueButton()
    {
        StartGameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
