/*
 * On Android, calls AdunionUnityIns.Instance.ShowFullScreenAdCs with "gameexit" once in Awake and
 * once more on the first OnGUI pass.
 */
using UnityEngine;

[System.Serializable]
public class QuatanexFullScreen : MonoBehaviour
{
    private bool exitAdShown;

    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
            AdunionUnityIns.Instance.ShowFullScreenAdCs("gameexit");
    }


    void OnGUI()
    {
        if (Application.platform == RuntimePlatform.Android && !exitAdShown)
        {
            // Setting the flag first means later OnGUI passes, which can run several times a
            // frame, skip the call.
            exitAdShown = true;
            AdunionUnityIns.Instance.ShowFullScreenAdCs("gameexit");
        }

    }
}
