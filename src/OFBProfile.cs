/*
 * Serializable holder for a profile's id, name and photo sprite. Constructors without a photo
 * argument build a blank 200x200 texture and wrap it in a centred sprite, so photo is non-null
 * unless null is passed to the last constructor.
 */
using System;
using UnityEngine;

[Serializable]
public class OFBProfile
{
	public OFBProfile()
	{
		id = string.Empty;
		name = string.Empty;
		Texture2D emptyPhoto = new Texture2D (200, 200);
		// At 100 pixels per unit, the 200x200 rect gives a sprite two world units wide and high.
		photo = Sprite.Create (emptyPhoto, new Rect (0, 0, emptyPhoto.width, emptyPhoto.height), new Vector2 (0.5f, 0.5f), 100);
	}
	
	public OFBProfile(string id)
	{
		this.id = id;
		name = string.Empty;
		Texture2D emptyPhoto = new Texture2D (200, 200);
		photo = Sprite.Create (emptyPhoto, new Rect (0, 0, emptyPhoto.width, emptyPhoto.height), new Vector2 (0.5f, 0.5f), 100);

	}
	
	public OFBProfile(string id, string name)
	{
		this.id = id;
		this.name = name;
		Texture2D emptyPhoto = new Texture2D (200, 200);
		photo = Sprite.Create (emptyPhoto, new Rect (0, 0, emptyPhoto.width, emptyPhoto.height), new Vector2 (0.5f, 0.5f), 100);
	}


	public OFBProfile(string id, string name, Sprite photo)
	{
		this.id = id;
		this.name = name;
		this.photo = photo;
	}

	public Sprite photo;

	public string id = string.Empty;
	public string name = string.Empty;
}
