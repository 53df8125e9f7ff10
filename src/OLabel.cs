using UnityEngine;
using System.Collections;

/// <summary>
/// Shows text on the TextMesh of its object (adding one if the object has none).
/// </summary>
public class OLabel : MonoBehaviour
{
	public void UpdateLabel(string text)
	{
		GetTextMesh().text = text;
	}
	
	/// <summary>
	/// Fades the label out in count steps, interval seconds apart, from full alpha to none, then
	/// hides its object and restores the alpha for the next showing.
	/// </summary>
	public void AnimateFade(int count, float interval)
	{
		StopAllCoroutines();
		StartCoroutine(Fade(count, interval));
	}
	
	private IEnumerator Fade(int count, float interval)
	{
		TextMesh mesh = GetTextMesh();
		Color color = mesh.color;
		for(int i = count; i >= 0; i--)
		{
			color.a = count > 0 ? (float)i / count : 0f;
			mesh.color = color;
			yield return new WaitForSeconds(interval);
		}
		color.a = 1f;
		mesh.color = color;
		gameObject.SetActive(false);
	}
	
	protected TextMesh GetTextMesh()
	{
		TextMesh mesh = GetComponent<TextMesh>();
		if(mesh == null)
		{
			mesh = gameObject.AddComponent<TextMesh>();
		}
		return mesh;
	}
}
