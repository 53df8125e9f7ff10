using UnityEngine;

public class GradientTextureGenerator : MonoBehaviour {

	Texture2D mask;
	int texWidth = 512;
	int texHeight = 256;
	float maskThreshold = 2f;

	void Start () {
		// Screens narrower than 640 pixels skip the gradient and hide this object.
		if (Screen.width >= 640)
			GenerateTexture ();
		else
			gameObject.SetActive (false);
	}

	void GenerateTexture()
	{
		mask = new Texture2D (texWidth,texHeight, TextureFormat.RGBA32, true);
		for (int y=0; y<texHeight; y++) {
			for (int x=0; x<texWidth; x++) {
				// Alpha rises from 0 at the bottom to 1 at row 128 and goes above 1 higher up. The
				// top 9 rows are forced to 0.
				float alpha = y*(1f/(texHeight/2));

				if(alpha <= 0f || y > texHeight - 10 )
				{
					alpha = 0f;
				}
				mask.SetPixel(x, y, new Color(245f/255f, 245f/255f, 235f/255f, alpha));
			}
		}
		mask.Apply ();
		gameObject.renderer.material.mainTexture = mask;
	}

}
