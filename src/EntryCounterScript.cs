/*
 * Keeps one counter object alive across scene reloads, destroying later copies; GUIManager
 * increments it on restart or home and checks whether it is still zero.
 */
using UnityEngine;

public class EntryCounterScript : MonoBehaviour {
	
	private static EntryCounterScript instanceRef;
	private int myAwesomeCounter;

	// Use this for initialization
	void Awake () {
		
		if (instanceRef == null) {
			
			instanceRef = this;
			DontDestroyOnLoad(this.gameObject);
		}
		
		//kill duplicate! (if applicable)
		else {
			DestroyImmediate(this.gameObject);
		}
	}

	public void incrementCounter() {
		myAwesomeCounter++;
	}

	public int getCounter() {
		return myAwesomeCounter;
	}
}
