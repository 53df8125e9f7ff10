/*
 * Touch and mouse helpers plus sprite measurements. Touch-down and touch-up checks accept the left
 * mouse button, a single touch, or any touch in the matching phase. Sprite hit tests cast at the
 * screen point against OInputMgr's touch layer mask, and the size helpers return zero when the
 * needed renderer is missing.
 */
using UnityEngine;
using System.Collections;

public class Util : MonoBehaviour
{
    /// <summary>
    /// With no touches the mouse position is tested; otherwise any touch that is not canceled and
    /// hits the sprite counts.
    /// </summary>
    public static bool isSpriteTouch(GameObject sprite)
    {
        if (Input.touchCount == 0)
        {
            if (isSpriteHitAtPos(Input.mousePosition, sprite))
            {
                return true;
            }
        }
        else
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase != TouchPhase.Canceled)
                {
                    if (isSpriteHitAtPos(touch.position, sprite))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Converts the screen point to world space and casts with zero direction up to distance 100,
    /// which tests colliders at that point. Only a collider on the sprite object itself matches,
    /// not one on a child.
    /// </summary>
    private static bool isSpriteHitAtPos(Vector3 pos, GameObject sprite)
    {
        pos = Camera.main.ScreenToWorldPoint(pos);
        RaycastHit2D[] hits = Physics2D.RaycastAll(pos, Vector2.zero, 100, Singleton<OInputMgr>.Instance.m_touchLayerMask);
        foreach (RaycastHit2D hit in hits)
        {
            if (hit.collider.gameObject == sprite)
            {
                return true;
            }
        }

        return false;
    }

    public static bool isTouchDown()
    {
        if (isOneTouchDown() || isMultiTouchDown().Count > 0)
        {
            return true;
        }

        return false;
    }

    public static bool isTouchUp()
    {
        if (isOneTouchUp() || isMultiTouchUp().Count > 0)
        {
            return true;
        }
        return false;
    }

    private static bool isOneTouchDown()
    {
        if (Input.GetMouseButtonDown(0) || (Input.touches.Length == 1 && Input.touches[0].phase == TouchPhase.Began))
        {
            return true;
        }

        return false;
    }

    private static bool isOneTouchUp()
    {
        if (Input.GetMouseButtonUp(0) || (Input.touches.Length == 1 && Input.touches[0].phase == TouchPhase.Ended))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns every touch that began this frame, or an empty list when none did; isTouchDown only
    /// checks whether the list is non-empty.
    /// </summary>
    public static ArrayList isMultiTouchDown()
    {
        ArrayList set = new ArrayList();
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                set.Add(touch);
            }
        }

        return set;
    }

    public static ArrayList isMultiTouchUp()
    {
        ArrayList set = new ArrayList();

        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended)
            {
                set.Add(touch);
            }
        }

        return set;
    }

    /// <summary>
    /// SpriteE, SpriteC and SpriteS read the sprite asset's own bounds, so transform scale and
    /// position are not applied; each returns zero without a SpriteRenderer.
    /// </summary>
    public static Vector2 SpriteE(Transform sprite)
    {
        if (sprite.GetComponent<SpriteRenderer>() != null)
        {
            return sprite.GetComponent<SpriteRenderer>().sprite.bounds.extents;
        }

        return Vector2.zero;
    }

    public static Vector2 SpriteC(Transform sprite)
    {
        if (sprite.GetComponent<SpriteRenderer>() != null)
        {
            return sprite.GetComponent<SpriteRenderer>().sprite.bounds.center;
        }

        return Vector2.zero;
    }

    public static Vector2 SpriteS(Transform sprite)
    {
        if (sprite.GetComponent<SpriteRenderer>() != null)
        {
            return sprite.GetComponent<SpriteRenderer>().sprite.bounds.size;
        }

        return Vector2.zero;
    }

    /// <summary>
    /// Unlike the sprite helpers, this uses world-space renderer bounds, so scale is included, and
    /// it drops z.
    /// </summary>
    public static Vector2 getSize(GameObject element)
    {
        Renderer r = element.renderer;
        if (r != null)
            return r.bounds.size;

        return Vector2.zero;
    }
}
