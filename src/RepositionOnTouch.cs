/*
 * Moves this object's OSprite to the first touch each frame; a zero touch position counts as no
 * touch.
 */
using UnityEngine;

public class RepositionOnTouch : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        if (Singleton<OInputMgr>.Instance.GetTouch(0) != Vector2.zero)
        {
            GetComponent<OSprite>().SetPosition2D(Singleton<OInputMgr>.Instance.GetTouch(0));
        }
    }
}
