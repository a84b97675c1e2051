/*
 * On Android, Awake calls InitAdunionInsCs, and each click of the 100-pixel "More Games" button,
 * placed 5 pixels from the top-right corner, calls ShowFullScreenAdCs with "gamedefault".
 */
using UnityEngine;


[System.Serializable]
public class QuatanexGamesButton : MonoBehaviour
{

    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
            AdunionUnityIns.Instance.InitAdunionInsCs();
    }



    void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width - 105, 10, 100, 100), "More Games"))
        {
            if (Application.platform == RuntimePlatform.Android)
                AdunionUnityIns.Instance.ShowFullScreenAdCs("gamedefault");

        }
    }
}
