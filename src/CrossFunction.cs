/*
 * Logs each incoming string, then passes a did to the GetInstance singleton's SetDid and test info
 * to Context.SetABInfo.
 */
using System.Numerics;
using UnityEngine;

public class CrossFunction : MonoBehaviour
{
    private void CrossSetDid(string did)
    {
        Utils.Log("CrossSetDid", did);
        SdkFenvaDex.GetInstance().SetDid(did);
    }

    private void CrossSetABTest(string info)
    {
        Utils.Log("CrossSetABTest", info);
        Context.SetABInfo(info);
    }
    
}
