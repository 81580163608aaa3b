/*
 * Spins the character holder around the camera's up axis from horizontal mouse drags. It keeps a
 * smoothed drag speed, so the spin carries on after release and then eases toward a fixed value.
 * It also hands texture changes to the ChoseTextureButtons singleton and sets the skin arrows from
 * that singleton's textureNumber.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterHolderScript : MonoBehaviour 
{
	public Button LeftArrow;
	public Button RightArrow;
	public float rotateAcceleration;
	float rotationSpeed = 4f;
	private float rotateSpeed;
	private float lerpSpeed = 1f;
	Vector3 theSpeed;
	Vector3 avgSpeed;
	bool isDragging;
	private Vector3 targetSpeedX;


	void Update()
	{
	
		if(Input.GetMouseButtonDown(0))
		{
			isDragging = true;
		}	
		if(Input.GetMouseButtonUp(0))
		{
			isDragging = false;
		}
		if (Input.GetMouseButton (0) && isDragging == true) 
		{
			theSpeed = new Vector3(-Input.GetAxis("Mouse X"), 0, 0); 
			// Smoothing at rate 5 makes avgSpeed follow the last several frames of drag rather
			// than one frame, which gives the spin its release momentum.
			avgSpeed = Vector3.Lerp(avgSpeed, theSpeed, Time.deltaTime * 5f);
		} 
		else
		{
			if(Input.GetMouseButtonUp(0))
			{
				theSpeed = avgSpeed;
				isDragging = false;
			}
			float t = Time.deltaTime * lerpSpeed;
			// Easing goes toward Vector3.one/2, not zero, so theSpeed.x settles at 0.5 and the
			// model keeps turning: 0.5 times rotationSpeed 4 is 2 degrees per frame.
			theSpeed = Vector3.Lerp(theSpeed, Vector3.one/2, t);  
		}

		transform.Rotate(Camera.main.transform.up * theSpeed.x * rotationSpeed, Space.Self);
	}

	public void SetTexture()
	{
		ChoseTextureButtons.instance.SetTexture();
	}

	public void DisableInput()
	{
		LeftArrow.interactable = false;
		RightArrow.interactable = false;
	}

	public void EnableInput()
	{
		// Left is off at the first skin and right is off at the last, which matches the bounds the
		// arrow handlers keep.
		if(ChoseTextureButtons.instance.textureNumber == 0)
		{
			LeftArrow.interactable = false;
		}
		else
		{
			LeftArrow.interactable = true;
		}

		if(ChoseTextureButtons.instance.textureNumber == ChoseTextureButtons.instance.textureBody.Length -1)
		{
			RightArrow.interactable = false;
		}
		else
		{
			RightArrow.interactable = true;
		}
	}
}
