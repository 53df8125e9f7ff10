/*
 * Holds the pursuers, passes Reset and Stop on to each one, and collects each pursuer's
 * position-and-direction and turn-list index in list order. Element i of either result belongs to
 * pursuerList[i], which is the same index each pursuer uses to read waypoint data.
 */
using UnityEngine;
using System.Collections.Generic;

public class PursuerManager : MonoBehaviour
{
    public List<Pursuer> pursuerList;

    void Start () 
    {
    }
    
    void Update ()
    {
    }

    public void Reset()
    {
        foreach (Pursuer pursuer in pursuerList)
        {
            pursuer.Reset();
        }
    }

    public void Stop()
    {
        foreach (Pursuer pursuer in pursuerList)
        {
            pursuer.Stop();
        }
    }

    public List<CharPosInfo> GetCharPosAll()
    {
        List<CharPosInfo> charPosList = new List<CharPosInfo>();
        for (int i = 0; i < pursuerList.Count; i++)
        {
            charPosList.Add(pursuerList[i].GetPosInfo());
        }

        return charPosList;
    }

    public List<int> GetCharPosIndices()
    {
        List<int> indexList = new List<int>();
        for (int i = 0; i < pursuerList.Count; i++)
        {
            indexList.Add(pursuerList[i].GetCharPosIndex());
        }

        return indexList;
    }
}
