/*
 * Applies the saved skin to this SkinnedMeshRenderer on start. A stored 0, or no stored value,
 * gives the yellow textures and a stored 1 gives the white ones. Any other value leaves the
 * materials as they are. Slots 0, 3, 4 and 5 hold tail, hair, body and head, the same layout that
 * ChoseTextureButtons.SetTexture writes.
 */
using UnityEngine;

public class CharacterMaterialSet : MonoBehaviour
{
	public Texture yellowBody;
	public Texture whiteBody;
	[Space]
	public Texture yellowHead;
	public Texture whiteHead;
	[Space]
	public Texture yellowHair;
	public Texture whiteHair;
	[Space]
	public Texture yellowTail;
	public Texture whiteTail;

	void Start () 
	{
		if(PlayerPrefs.HasKey(Constants.TEXTURE_MATERIAL))
		{
			// ChoseTextureButtons writes this key: 0 when the default skin is chosen, and 1 when
			// the white skin is chosen or bought.
			switch (PlayerPrefs.GetInt(Constants.TEXTURE_MATERIAL))
			{
				case 0:
					GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = yellowTail;
					GetComponent<SkinnedMeshRenderer>().materials[3].mainTexture = yellowHair;
					GetComponent<SkinnedMeshRenderer>().materials[4].mainTexture = yellowBody;
					GetComponent<SkinnedMeshRenderer>().materials[5].mainTexture = yellowHead;
					break;
				case 1:
					GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = whiteTail;
					GetComponent<SkinnedMeshRenderer>().materials[3].mainTexture = whiteHair;
					GetComponent<SkinnedMeshRenderer>().materials[4].mainTexture = whiteBody;
					GetComponent<SkinnedMeshRenderer>().materials[5].mainTexture = whiteHead;
					break;
			}
		}
		else
		{
			GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = yellowTail;
			GetComponent<SkinnedMeshRenderer>().materials[3].mainTexture = yellowHair;
			GetComponent<SkinnedMeshRenderer>().materials[4].mainTexture = yellowBody;
			GetComponent<SkinnedMeshRenderer>().materials[5].mainTexture = yellowHead;
		}
	}
}
