/*
 * Places this object against a screen edge or centre when it starts, using the anchors and offsets
 * set in the inspector. setAnchor works on each axis separately: it first sets x from AnchorX and
 * then y from AnchorY, and each step keeps the other two coordinates. Edge anchors add or subtract
 * half the sprite size, so the sprite's edge, not its centre, sits on the screen edge. The Top
 * anchor is measured below the AdMob banner instead of from the screen top.
 */
using UnityEngine;

public class AdMobAnchorTest : MonoBehaviour
{

	/// <summary>
	/// Anchors and offsets read once in Start; changing them later has no effect unless setAnchor
	/// is called again.
	/// </summary>
	public AnchorX            m_anchorX;
	public AnchorY            m_anchorY;
	public float              m_xPos;
	public float              m_yPos;
	
	//---------------------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		Singleton<OLogMgr>.Instance.logInfo("Admob Anchor Test");
		
		// The object positions itself here, but setAnchor is public and can place any transform.
		setAnchor(this.transform, m_anchorX, m_anchorY, m_xPos, m_yPos);

	}
	
	//---------------------------------------------------------------------------
	public void setAnchor(Transform objectTransform, AnchorX anchorX, AnchorY anchorY, float xPos, float yPos)
	{
		// An AnchorX value other than Center, Left or Right leaves x unchanged. For example, if
		// L() returns -5, xPos is 1 and the sprite is 2 wide, a Left anchor gives x = -5 + 1 + 1 =
		// -3.
		if(anchorX == AnchorX.Center)
		{
			objectTransform.position = new Vector3(OResolutionHandler.C().x + xPos, objectTransform.position.y, objectTransform.position.z);
		}
		else if(anchorX == AnchorX.Left)
		{
			// Half the sprite width is added at the left edge and subtracted at the right, so the object stays on screen.
			objectTransform.position = new Vector3(OResolutionHandler.L() + xPos + (Util.SpriteS(objectTransform).x * 0.5f), objectTransform.position.y, objectTransform.position.z);
		}
		else if(anchorX == AnchorX.Right)
		{
			// For example, if R() returns 5, xPos is 0 and the sprite is 2 wide, x = 5 - 1 = 4.
			objectTransform.position = new Vector3(OResolutionHandler.R() + xPos - (Util.SpriteS(objectTransform).x * 0.5f), objectTransform.position.y, objectTransform.position.z);
		}
		
		// The y step runs after the x step and reads the x just written.
		if(anchorY == AnchorY.Center)
		{
			objectTransform.position = new Vector3(objectTransform.position.x, OResolutionHandler.C().y + yPos, objectTransform.position.z);
		}
		else if(anchorY == AnchorY.Top)
		{
			//convert banner height into the world point
			float bannerHeightWorld = Camera.main.ScreenToWorldPoint(new Vector3( 0, Camera.main.pixelHeight - Singleton<OAdMobHandler>.Instance.getBannerHeight(true) * 2, 0)).y;
			
			// Screen y grows upward, so pixelHeight minus twice the banner height is a point below
			// the top edge. With pixelHeight 800 and a banner height of 50 that is screen y 700.
			// Half the sprite height is subtracted so the sprite's top edge sits on that line.
			objectTransform.position = new Vector3(objectTransform.position.x, bannerHeightWorld + yPos - (Util.SpriteS(objectTransform).y * 0.5f), objectTransform.position.z);
		}
		else if(anchorY == AnchorY.Bottom)
		{
			// Half the sprite height is added so the sprite's bottom edge rests on the bottom
			// edge.
			objectTransform.position = new Vector3(objectTransform.position.x, OResolutionHandler.B() + yPos + (Util.SpriteS(objectTransform).y * 0.5f), objectTransform.position.z);
		}
		
	}
}
