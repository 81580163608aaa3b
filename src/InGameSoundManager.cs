/*
 * Exposes the room sounds through a static instance that is assigned in Awake.
 */
using UnityEngine;

public class InGameSoundManager : MonoBehaviour 
{
	public static InGameSoundManager _instance;

	public AudioClip snoring;

	void Awake()
	{
		_instance = this;
	}
}
