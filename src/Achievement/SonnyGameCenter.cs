/*
 * Receives achievement reports for the platform service. The instance is created lazily on a new
 * GameObject the first time Singleton is read, and the setter can replace it.
 */
using UnityEngine;
using KJAchieve;

public class SonnyGameCenter : MonoBehaviour
{
    private static SonnyGameCenter _Singleton;

    public static SonnyGameCenter Singleton
    {
        get
        {
            // Unity's overloaded null check also treats a destroyed component as null, so a new
            // GameObject is created in that case too.
            if (_Singleton == null)
            {
                _Singleton = new GameObject("SonnyGameCenter").AddComponent<SonnyGameCenter>();
            }
            return SonnyGameCenter._Singleton;
        }
        set
        {
            SonnyGameCenter._Singleton = value;
        }
    }

    public void Init()
    {
        Debug.Log("Authen");
    }

    private void GetAchievements()
    {
        Debug.Log("SUCCESS  to authenticate");
    }

    public void ReportAchievement(string id, float progress)
    {

    }

    public static void ShowGamcenterAchievementUI()
    {
    }
}
