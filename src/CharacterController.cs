using UnityEngine;

public class CharacterController : MonoBehaviour 
{
	public float Angle;

	public void SetPlayer()
	{
	}
}
