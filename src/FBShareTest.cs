/*
 * Test screen for FB login, sharing and invites. Each action runs at once if the user is logged
 * in. Otherwise it sets a pending flag and starts a login. fbCallback is registered in Start and
 * runs after login. When the user is logged in, it clears one pending flag and calls that action
 * again, which now takes the logged-in branch. Only one pending action runs per callback. The
 * order is photo, photo URL, link, invite, then leaderboards.
 */
using UnityEngine;

public class FBShareTest : MonoBehaviour
{
	public TextMesh		m_fbLoginText;
	public Texture		m_sharePhoto;
	public SpriteRenderer		m_userPhoto;
	public OBasicLabel		m_userName;
	
	/// <summary>
	/// Pending actions that wait for the login callback; each is cleared just before its action is
	/// retried.
	/// </summary>
	private	bool	m_willSharePhoto;
	private	bool	m_willSharePhotoURL;
	private	bool	m_willShareLink;
	private	bool	m_willInviteFriends;
	private bool	m_willLoadLeaderboards;
	
	//------------------------------------------------------------------------------------
	// Use this for initialization
	void Start ()
	{
		// The callback is registered before the login check, so a later login in this scene
		// reaches fbCallback.
		Singleton<OFBHandler>.Instance.setFBCallback(fbCallback);
		if(  Singleton<OFBHandler>.Instance.isFBLogin() )
		{
			Singleton<OLogMgr>.Instance.logInfo("FBTest fb already logged in.");
			
			// When a session already exists, the photo, name and button label are filled in at
			// once.
			m_userPhoto.sprite = Singleton<OFBHandler>.Instance.getFBUserPhoto();
			m_userName.updateLabel(Singleton<OFBHandler>.Instance.getFBUserName());
			m_fbLoginText.text = "Logout";
		}
	}
	
	//------------------------------------------------------------------------------------
	private void loginFB()
	{
		if(  Singleton<OFBHandler>.Instance.isFBLogin() )
		{
			Singleton<OFBHandler>.Instance.fbLogout();
			m_fbLoginText.text = "Login";
		}
		else
		{
			// This login passes two true arguments; the share paths call fbLogin with none.
			Singleton<OFBHandler>.Instance.fbLogin(true, true);
			m_fbLoginText.text = "Logout";
			// Asks the next login callback to load the FB leaderboards.
			m_willLoadLeaderboards = true;
		}
	}
	
	//------------------------------------------------------------------------------------
	private void sharePhoto()
	{
		if(  Singleton<OFBHandler>.Instance.isFBLogin() )
		{	
			// If m_sharePhoto is not a Texture2D, the as cast passes null.
			Singleton<OFBHandler>.Instance.sharePhotoToFB(m_sharePhoto as Texture2D, m_sharePhoto.name, "Just sharing...");
		}
		else
		{
			// The flag is set before login so that fbCallback can resume the share.
			m_willSharePhoto = true;
			Singleton<OFBHandler>.Instance.fbLogin();
		}
	}
	
	//------------------------------------------------------------------------------------
	private void sharePhotoURL()
	{
		if(  Singleton<OFBHandler>.Instance.isFBLogin() )
		{	
			Singleton<OFBHandler>.Instance.sharePhotoURLToFB("http://www.studio.example/uploads/share-photo.png", "Just sharing...");
		}
		else
		{
			m_willSharePhotoURL = true;
			Singleton<OFBHandler>.Instance.fbLogin();
		}
	}
	
	//------------------------------------------------------------------------------------
	private void shareLink()
	{
		if(  Singleton<OFBHandler>.Instance.isFBLogin() )
		{	
			Singleton<OFBHandler>.Instance.shareLinkToFB("http://www.studio.example", "Just sharing...");
		}
		else
		{
			m_willShareLink = true;
			Singleton<OFBHandler>.Instance.fbLogin();
		}
	}
	
	//------------------------------------------------------------------------------------
	private void inviteFriends()
	{
		if(  Singleton<OFBHandler>.Instance.isFBLogin() )
		{	
			Singleton<OFBHandler>.Instance.makeFBRequest("Will you play with me?", "Select friends to invite", "invite");
		}
		else
		{
			m_willInviteFriends = true;
			Singleton<OFBHandler>.Instance.fbLogin();
		}
	}
	
	//------------------------------------------------------------------------------------
	private void displayPhoto()
	{
		// The new object has no parent and starts at the origin.
		GameObject photoObject = new GameObject();
		// Adds the renderer to a new, unparented GameObject. It is drawn on the GUI sorting layer
		// at order 5.
		photoObject.AddComponent("SpriteRenderer");
		SpriteRenderer spriteRenderer = photoObject.GetComponent<SpriteRenderer>();
		spriteRenderer.sortingLayerName = "GUI";
		spriteRenderer.sortingOrder = 5;
		spriteRenderer.sprite = Singleton<OFBHandler>.Instance.getFBUserPhoto();
	}
	
	
	//------------------------------------------------------------------------------------
	private void fbCallback()
	{
		// While the user is logged out, pending flags stay set for a later callback.
		if( Singleton<OFBHandler>.Instance.isFBLogin() )
		{
			if( m_willSharePhoto )
			{
				m_willSharePhoto = false;
				sharePhoto();
			}
			else if( m_willSharePhotoURL )
			{
				m_willSharePhotoURL = false;
				sharePhotoURL();
			}
			else if( m_willShareLink )
			{
				m_willShareLink = false;
				shareLink();
			}
			else if( m_willInviteFriends )
			{
				m_willInviteFriends = false;
				inviteFriends();
			}
			else if( m_willLoadLeaderboards )
			{
				// This flag is never cleared, so each later logged-in callback with no other
				// pending flag loads the leaderboards again.
				Singleton<OLeaderboardMgr>.Instance.loadFBLeaderboards();
			}
		}
	}
}
