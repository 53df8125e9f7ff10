using UnityEngine;

/// <summary>
/// Facebook login and sharing. The login answer arrives later: the user's id is then stored in
/// ODBMgr under "FB_USERID" (read by OCloudMgr and OParseHandler) and the registered callback runs.
/// </summary>
public class OFBHandler : Singleton<OFBHandler>
{
	public delegate void FBCallback();
	
	private FBCallback m_fbCallback;
	private OFBProfile m_profile;
	
	public void setFBCallback(FBCallback callback)
	{
		m_fbCallback = callback;
	}
	
	public void fbLogin()
	{
		fbLogin(true, false);
	}
	
	/// <summary>
	/// Asks for the read permissions (profile and friends) and, if asked, the publish permission.
	/// </summary>
	public void fbLogin(bool askRead, bool askPublish)
	{
		string scope = askRead ? "public_profile,user_friends" : "public_profile";
		if(askPublish)
		{
			scope += ",publish_actions";
		}
		FB.Login(scope, onLogin);
	}
	
	private void onLogin()
	{
		if(FB.IsLoggedIn)
		{
			Singleton<ODBMgr>.Instance.setString("FB_USERID", FB.UserId);
		}
		if(m_fbCallback != null)
		{
			m_fbCallback();
		}
	}
	
	public void fbLogout()
	{
		FB.Logout();
		m_profile = null;
	}
	
	public bool isFBLogin()
	{
		return FB.IsLoggedIn;
	}
	
	public string getFBUserName()
	{
		return FB.UserName;
	}
	
	/// <summary>
	/// No picture is downloaded, so the photo is the profile's blank placeholder. Null when logged
	/// out.
	/// </summary>
	public Sprite getFBUserPhoto()
	{
		if(!isFBLogin())
		{
			return null;
		}
		if(m_profile == null)
		{
			m_profile = new OFBProfile(FB.UserId, FB.UserName);
		}
		return m_profile.photo;
	}
	
	public void sharePhotoToFB(Texture2D photo, string name, string message)
	{
		FB.PostPhoto(photo, name, message);
	}
	
	public void sharePhotoURLToFB(string url, string message)
	{
		FB.Feed(string.Empty, url, message);
	}
	
	public void shareLinkToFB(string url, string message)
	{
		FB.Feed(url, string.Empty, message);
	}
	
	public void makeFBRequest(string message, string title, string data)
	{
		FB.AppRequest(message, title, data);
	}
}
