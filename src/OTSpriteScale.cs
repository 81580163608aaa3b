using UnityEngine;


public class OTSpriteScale : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        ResizeSpriteToScreen();

    }

    // Update is called once per frame
    void Update()
    {

    }
    //Resize sprite acc to the screen size
    private void ResizeSpriteToScreen()
    {
        SpriteRenderer sr = gameObject.GetComponent<SpriteRenderer>();

        if (sr == null) return; // no sprite attached .. so bail

        transform.localScale = new Vector3(1, 1, 1); // make local scale to be default

        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;

        float worldScreenHeight = (Camera.main.orthographicSize * 2.0f);
        float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        transform.localScale = new Vector3(worldScreenWidth / width, worldScreenHeight / height, 1);
    }
}
