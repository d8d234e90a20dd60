using UnityEngine;
using UnityEngine.UI;

/// <summary>A level map entry: its Button/Text shows the player's current level.</summary>
public class BigLevel : MonoBehaviour
{
    public void Refresh()
    {
        transform.Find("Button/Text").GetComponent<Text>().text = InitScript.GetCurrentLevel().ToString();
    }
}
