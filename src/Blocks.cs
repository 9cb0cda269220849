/*
 * Hides the five widgets of every info block set in the inspector when the scene starts, and
 * indexes the blocks by BlockID for lookup.
 */
using System.Collections.Generic;
using UnityEngine;

public class Blocks : MonoBehaviour
{
    public List<InfoBlock> infoBlock = new List<InfoBlock>();
    public Dictionary<int, InfoBlock> infoBlockDic = new Dictionary<int, InfoBlock>();

    public void TournOff()
    {
        foreach (var item in infoBlock)
        {
            item.Background.enabled = false;
            item.BettingLines.enabled = false;
            item.MaxJackpot.enabled = false;
            item.PerBetLine.enabled = false;
            item.TotalLines.enabled = false;
        }
    }

    void Start()
    {
        TournOff();
        foreach (var item in infoBlock)
        {
            // The indexer overwrites rather than throws, so a later block with a repeated BlockID
            // replaces an earlier one.
            infoBlockDic[item.BlockID] = item;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }




}
