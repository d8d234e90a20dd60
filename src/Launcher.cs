using System;
using TinyTeam.UI;
using UnityEngine;

/// <summary>The game's start: adds the managers, records the launch and opens the home page.</summary>
public class Launcher : MonoBehaviour
{
    void Awake()
    {
        gameObject.AddComponent<LevelManager>();
        gameObject.AddComponent<UIGuideManager>();
        AppFacade.Instance.AddManager("SDKManager", gameObject.AddComponent<SDKManager>());
        AppFacade.Instance.AddManager("TapperEventManager", gameObject.AddComponent<TapperEventManager>());
        InitScript.AddLaunchTime();
        InitScript.SetLaunchGameSomeday(DateTime.Now, true);
        TTUIPage.ShowPage<GameMainPage>();
    }
}
