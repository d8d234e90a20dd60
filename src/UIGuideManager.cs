using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Walks a guide's sequence of object paths: each step waits until its object's button is
/// clicked; a step whose object is not there stops the guide.
/// </summary>
public class UIGuideManager : MonoBehaviour
{
    public static UIGuideManager main;

    public class UIGuideInfo
    {
        public string[] sequence;
    }

    void Awake()
    {
        main = this;
    }

    public void Guide(UIGuideInfo info)
    {
        Step(info.sequence, 0);
    }

    void Step(string[] sequence, int index)
    {
        if (index >= sequence.Length)
        {
            Debug.Log("Guide: done");
            return;
        }
        var target = GameObject.Find(sequence[index]);
        if (target == null)
        {
            Debug.Log("Guide: stopped, no " + sequence[index]);
            return;
        }
        Debug.Log("Guide: waiting on " + sequence[index]);
        var button = target.GetComponent<Button>();
        UnityAction next = null;
        next = () =>
        {
            button.onClick.RemoveListener(next);
            Step(sequence, index + 1);
        };
        button.onClick.AddListener(next);
    }
}
