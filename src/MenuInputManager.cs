/*
 * Menu click handler. On each left-button press, it casts a zero-length 2D ray at the world point
 * under the pointer. For the collider it hits, it animates a ButtonAnimator, loads a level through
 * LoadLevelBtn, or, for the back-home button, plays a sound and loads HomeScene asynchronously.
 */
using UnityEngine;

public class MenuInputManager : MonoBehaviour
{
    public GameObject backHomeBtn;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastFromInput();
        }
    }

    void RaycastFromInput()
    {
        // A zero direction makes the cast a point test at the pointer's world position.
        RaycastHit2D hit = Physics2D.Raycast(
            Camera.main.ScreenToWorldPoint(Input.mousePosition), 
            Vector2.zero 
            );
        if (hit.collider != null) 
            CheckButton(hit.collider.gameObject);
    }

    void CheckButton(GameObject clickedObj)
    {
        ButtonAnimator ba = clickedObj.GetComponent<ButtonAnimator>();
        if (ba != null)
            ba.Animate();
        
        LoadLevelBtn loadLevelBtnComp = clickedObj.GetComponent<LoadLevelBtn>();
        // LoadLevelBtn takes precedence: the back-home check runs only on objects without that
        // component.
        if (loadLevelBtnComp != null)
            loadLevelBtnComp.LoadLevel();
        else if (clickedObj == backHomeBtn)
        {
            AudioManager.instance.PlayBackHomeQuitPause();
            Application.LoadLevelAsync("HomeScene");
        }
    }
}
