/*
 * Store scene with no behaviour of its own beyond the OGameScene base.
 */
using UnityEngine;

public class StoreScene : OGameScene
{
    public StoreScene()
    {
    }
}
