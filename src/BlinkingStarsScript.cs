/*
 * Plays one of the attached Animation clips, picked at random on start, at a random speed between
 * 0.2 and 0.9, so that copies of this object blink out of step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BlinkingStarsScript : MonoBehaviour 
{
	List<string> animations = new List<string>();

	private void Start () 
	{
	  PlayRandomAnimation();
	}

	private void Update () 
	{
	}

	public void PlayRandomAnimation () 
	{
		Animation anim = GetComponent<Animation> ();
	    foreach (AnimationState state in anim) {
	        animations.Add (state.name);
	    }
	      // The integer Random.Range leaves out its upper bound, so n is 0 to 3, and at least four
	      // clips must be attached.
	      int n = UnityEngine.Random.Range (0, 4);
	      float speed = UnityEngine.Random.Range (0.2f, 0.9f);
	      GetComponent<Animation>().Play(animations[n]);
	      GetComponent<Animation>()[animations[n]].speed = speed;
	}
}
