/*
 * Exposes a list of soap sprite renderers through a static instance that is assigned in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterSoap : MonoBehaviour 
{
	public static CharacterSoap _instance;

	public List<SpriteRenderer> mySoap = new List<SpriteRenderer>();

	private void Awake()
  	{
		_instance = this;
	}

	void Update()
	{
		
	}
}
