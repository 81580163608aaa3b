/*
 * Holds the flag that the rooms clear on start, so sound recording is not held back by a flush.
 */
using UnityEngine;

public class ExtraInteractions : MonoBehaviour 
{
	public static bool stopSoundRecordingDueToFlush;
}
