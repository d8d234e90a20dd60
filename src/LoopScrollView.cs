using System.Collections;
using UnityEngine;

/// <summary>
/// A list under Viewport/Content: its first cell is the template, copied as needed; each shown
/// cell gets its item through its SetData, and cells past the list are hidden.
/// </summary>
public class LoopScrollView : MonoBehaviour
{
    public void Data(IList items)
    {
        var content = transform.Find("Viewport/Content");
        var template = content.GetChild(0).gameObject;
        for (int i = 0; i < content.childCount || i < items.Count; i++)
        {
            var cell = i < content.childCount ? content.GetChild(i).gameObject : Instantiate(template, content);
            cell.SetActive(i < items.Count);
            if (i < items.Count)
                cell.SendMessage("SetData", items[i]);
        }
    }
}
