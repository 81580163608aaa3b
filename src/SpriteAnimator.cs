/*
 * Runs the frames of one of its animations on this object's SpriteRenderer, framesPerSecond apart,
 * once or looping; Stop leaves the current frame showing.
 */
using UnityEngine;

public class SpriteAnimator : MonoBehaviour 
{
	[System.Serializable]
	public class SpriteAnimation
	{
		public Sprite[] frames;
		public float framesPerSecond = 12f;
		public bool loop;
	}

	public SpriteAnimation[] animations;
	private int current = -1;
	private float timer;

	public void Play(int i)
	{
		current = i;
		timer = 0f;
		GetComponent<SpriteRenderer>().sprite = animations[i].frames[0];
	}

	public void Stop()
	{
		current = -1;
	}

	void Update()
	{
		if(current < 0)
			return;
		SpriteAnimation anim = animations[current];
		timer += Time.deltaTime;
		int frame = (int)(timer * anim.framesPerSecond);
		if(frame >= anim.frames.Length)
		{
			if(!anim.loop)
			{
				current = -1;
				return;
			}
			frame %= anim.frames.Length;
		}
		GetComponent<SpriteRenderer>().sprite = anim.frames[frame];
	}
}
