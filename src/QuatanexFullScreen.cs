using UnityEngine;

[System.Serializable]
public class QuatanexFullScreen : MonoBehaviour
{

    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
            AdunionUnityIns.Instance.ShowFullScreenAdCs("gameexit");
    }


    void OnGUI()
    {
        if (Application.platform == RuntimePlatform.Android)
            AdunionUnityIns.Instance.ShowFullScreenAdCs("gameexit");

    }
}
