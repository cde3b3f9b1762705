// Stand-in for the Facebook native ad component, an ad service that can't be had here: asking for an
// ad prints a line.
using UnityEngine;

public class NativeAdTest : MonoBehaviour
{
    public void LoadAd() { Debug.Log("native ad requested"); }
}
