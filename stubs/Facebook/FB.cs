// Stand-in for the Facebook SDK for Unity (FB): login signs in one local test user a frame later; sharing and requests are printed.
using UnityEngine;
using Facebook;

public sealed class FB
{
	public const string TEST_USER_ID = "100000000000001";
	public const string TEST_USER_NAME = "Test User";

	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get { return IsLoggedIn ? TEST_USER_ID : string.Empty; } }
	public static string UserName { get { return IsLoggedIn ? TEST_USER_NAME : string.Empty; } }

	/// <summary>
	/// Scope is only logged and login never fails: it always signs in the fixed test user, with
	/// none of the real SDK's login dialog.
	/// </summary>
	public static void Login(string scope, System.Action callback)
	{
		Debug.Log("FB: login asked (" + scope + ")");
		SdkCallbacks.Later(delegate
		{
			IsLoggedIn = true;
			Debug.Log("FB: logged in as " + TEST_USER_NAME + " (" + TEST_USER_ID + ")");
			if (callback != null)
				callback();
		});
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Debug.Log("FB: logged out");
	}

	public static void Feed(string link, string picture, string message)
	{
		Debug.Log("FB: shared link '" + link + "' picture '" + picture + "': " + message);
	}

	public static void PostPhoto(Texture2D photo, string name, string message)
	{
		Debug.Log("FB: posted photo '" + name + "': " + message);
	}

	public static void AppRequest(string message, string title, string data)
	{
		Debug.Log("FB: request '" + title + "': " + message + " [" + data + "]");
	}

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract IFacebook fb { get; }
	}
}
