/*
 * Leaderboard screen. It hides its entry buttons at start and shows them again one second after a
 * Facebook login, with an activity indicator running meanwhile. Buttons upload a fixed score, log
 * in, load Facebook leaderboards, fill the buttons from stored entries, or pop the scene. The
 * share, invite and photo helpers act at once when logged in; otherwise they set a pending flag
 * and start a login, and fbCallback, once LoginFB registers it, replays the first pending action.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class LeaderboardScene : OGameScene
{
    /// <summary>
    /// Entry buttons. Start hides them, and OnLeaderboardListRetrieve shows them again.
    /// </summary>
    public List<OButtonPricedIcon> m_buttonList;
    public GameObject m_leaderboardEntryPrefab;

    public OBasicLabel              m_leaderboardNameLabel;

    public TextMesh m_fbLoginText;

    public Texture m_sharePhoto;
    public SpriteRenderer m_userPhoto;
    public OBasicLabel m_userName;

    /// <summary>
    /// Pending-action flags. The share and invite helpers set one when a login has to happen first,
    /// and fbCallback checks them in a fixed order after login.
    /// </summary>
    private bool m_willSharePhoto       = false;
    private bool m_willSharePhotoURL    = false;
    private bool m_willShareLink        = false;
    private bool m_willInviteFriends    = false;
    private bool m_willLoadLeaderboards = false;

    /// <summary>
    /// Leaderboard id used both for uploading a score and for reading entries back.
    /// </summary>
    public string m_leaderboardName = "Leaderboard_Test";

    public LeaderboardScene()
    {
    }

    // Use this for initialization
    void Start()
    {
        foreach (OButtonPricedIcon button in m_buttonList)
        {
            button.gameObject.SetActive(false);
        }

        // With a session already open, the delayed button reveal starts straight away instead of
        // waiting for the login button.
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            OnFBLogin();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnLeaderboardListRetrieve()
    {
        StopActivityIndicator();

        foreach (OButtonPricedIcon button in m_buttonList)
        {
            button.gameObject.SetActive(true);
        }
    }

    IEnumerator OnLeaderboardListRetrieveRoutine()
    {
        // Waits a fixed second, not for any retrieval result, before the indicator stops and the
        // buttons appear.
        yield return new WaitForSeconds(1.0f);
        OnLeaderboardListRetrieve();
    }

    void OnFBLogin()
    {
        StartActivityIndicator();

        StartCoroutine(OnLeaderboardListRetrieveRoutine());
    }

    public override void OnButtonUp(string buttonName)
    {
        if(buttonName.Equals("ButtonUploadLb"))
        {
            // Submits a fixed score of 10 under m_leaderboardName, then asks the manager to upload
            // its stored scores.
            Singleton<OLeaderboardMgr>.Instance.updateScore(m_leaderboardName, 10.0f);
            Singleton<OLeaderboardMgr>.Instance.updateScoreToServerAndGameCenter();
        }
        else if (buttonName.Equals("ButtonLogin"))
        {
            // OnFBLogin runs right after the login is requested, without waiting for it to finish,
            // so the buttons appear after one second either way.
            Singleton<OFBHandler>.Instance.fbLogin();
            OnFBLogin();
        }
        else if (buttonName.Equals("ButtonRetrieveLb"))
        {
            Singleton<OLeaderboardMgr>.Instance.loadFBLeaderboards();
        }
        else if (buttonName.Equals("ButtonShowLb"))
        {
            ShowLeaderboardEntries();
        }
        else if (buttonName.Equals("Button_Exit"))
        {
            Singleton<OGameMgr>.Instance.PopScene();
        }
    }

    void LoginFB()
    {
        // Registering fbCallback must happen before a helper starts a login; otherwise its pending
        // flag is never replayed. When a session already exists, the user's photo, name and a
        // Logout caption are shown.
        Singleton<OFBHandler>.Instance.setFBCallback(new OFBHandler.FBCallback(fbCallback));
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            Singleton<OLogMgr>.Instance.logInfo("FBTest fb already logged in.");

            m_userPhoto.sprite = Singleton<OFBHandler>.Instance.getFBUserPhoto();
            m_userName.updateLabel(Singleton<OFBHandler>.Instance.getFBUserName());

            m_fbLoginText.text = "Logout";
        }
    }

    /// <summary>
    /// First sets the first six buttons to placeholder item, text and price values. Then it
    /// overwrites buttons in Hashtable key order with each entry's photo, name, score and position.
    /// With three entries, buttons 0 to 2 show real data and 3 to 5 keep the placeholders. The
    /// buttons carry the result; callers get a new empty list.
    /// </summary>
    List<OLeaderboardEntry> ShowLeaderboardEntries()
    {
        Singleton<OLogMgr>.Instance.logInfo("LeaderboardScene oadLeaderboard");

        Hashtable lbEntries = Singleton<OLeaderboardMgr>.Instance.getLeaderboardEntries(m_leaderboardName);

        // Indexes six buttons directly, so m_buttonList must hold at least six; fewer throws
        // ArgumentOutOfRangeException.
        for (int i = 0; i < 6; i++)
        {
            m_buttonList[i].SetItem("1");
            m_buttonList[i].SetText("Name");
            m_buttonList[i].SetPrice("22");
        }

        int count = 0;
        // Every entry takes the next button; entries past the last button are not shown.
        foreach (string key in lbEntries.Keys)
        {
            if (count >= m_buttonList.Count)
                break;

            // Hashtable values are untyped, so each one is cast; a value of any other type throws
            // InvalidCastException.
            OLeaderboardEntry lbEntry = (OLeaderboardEntry)lbEntries[key];

            m_buttonList[count].SetIcon(lbEntry.profile.photo);
            m_buttonList[count].SetText(lbEntry.profile.name);
            m_buttonList[count].SetPrice(lbEntry.score.ToString());
            m_buttonList[count].SetItem(count.ToString());

            count++;
        }

        return new List<OLeaderboardEntry>();
    }

    // Used to post a photo to fb
    private void sharePhoto()
    {
        // If we're logged in, share the photo!
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            // The as cast passes null when m_sharePhoto is a Texture that is not a Texture2D.
            Singleton<OFBHandler>.Instance.sharePhotoToFB(m_sharePhoto as Texture2D, m_sharePhoto.name, "Just sharing...");
        }
        // Otherwise, remember that we tried to share and redirect to login, which will come back to share the photo once authenticated
        else
        {
            m_willSharePhoto = true;
            Singleton<OFBHandler>.Instance.fbLogin();
        }
    }

    private void sharePhotoURL()
    {
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            Singleton<OFBHandler>.Instance.sharePhotoURLToFB("http://www.gamemaker.example/wp-content/uploads/2013/12/welcome-to-manila-2.png", "Just sharing...");
        }
        // Otherwise, remember that we tried to share and redirect to login, which will come back to share the photo once authenticated
        else
        {
            m_willSharePhotoURL = true;
            Singleton<OFBHandler>.Instance.fbLogin();
        }
    }

    private void shareLink()
    {
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            Singleton<OFBHandler>.Instance.shareLinkToFB("http://www.gamemaker.example", "Just sharing...");
        }
        // Otherwise, remember that we tried to share and redirect to login, which will come back to share the link once authenticated
        else
        {
            m_willShareLink = true;
            Singleton<OFBHandler>.Instance.fbLogin();
        }
    }

    private void inviteFriends()
    {
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            Singleton<OFBHandler>.Instance.makeFBRequest("Will you play with me?", "Select friends to invite", "invite");
        }
        else
        {
            // Same deferral as the share helpers: once logged in, fbCallback calls inviteFriends
            // again.
            m_willInviteFriends = true;
            Singleton<OFBHandler>.Instance.fbLogin();
        }
    }

    /// <summary>
    /// Each call creates a new, unparented object that draws the user's photo on the GUI sorting
    /// layer at order 5.
    /// </summary>
    private void displayPhoto()
    {
        GameObject photoObject = new GameObject();
        // String-based AddComponent, so the GetComponent call below fetches the renderer just
        // added.
        photoObject.AddComponent("SpriteRenderer");
        SpriteRenderer spriteRenderer = photoObject.GetComponent<SpriteRenderer>();

        spriteRenderer.sortingLayerName = "GUI";
        spriteRenderer.sortingOrder = 5;

        spriteRenderer.sprite = Singleton<OFBHandler>.Instance.getFBUserPhoto();
    }

    /// <summary>
    /// Replays only the first pending action, in the order photo, photo URL, link, invite, then
    /// leaderboards. Each flag is cleared before its action is called, so the next callback does
    /// not repeat it; any other flags that are still set wait for a later callback.
    /// </summary>
    private void fbCallback()
    {
        if (Singleton<OFBHandler>.Instance.isFBLogin())
        {
            if (m_willSharePhoto)
            {
                m_willSharePhoto = false;
                sharePhoto();
            }
            else if (m_willSharePhotoURL)
            {
                m_willSharePhotoURL = false;
                sharePhotoURL();
            }
            else if (m_willShareLink)
            {
                m_willShareLink = false;
                shareLink();
            }
            else if (m_willInviteFriends)
            {
                m_willInviteFriends = false;
                inviteFriends();
            }
            else if (m_willLoadLeaderboards)
            {
                Singleton<OLeaderboardMgr>.Instance.loadFBLeaderboards();
            }
        }
    }
}
