using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The home page's pages, the children of Pages, each with the tab button of its name under Tabs;
/// the page index is its place under Pages.
/// </summary>
public class SliderControl : MonoBehaviour
{
    /// <summary>The Home page's index.</summary>
    const int DEFAULT_INDEX = 2;
    Button[] tabs;

    void Awake()
    {
        var pages = transform.Find("Pages");
        tabs = new Button[pages.childCount];
        for (int i = 0; i < tabs.Length; i++)
        {
            int index = i;
            tabs[i] = transform.Find("Tabs/" + pages.GetChild(i).gameObject.name).GetComponent<Button>();
            tabs[i].onClick.AddListener(() => ScrollToIndex(index, true));
        }
    }

    public void ScrollToIndex(int index, bool animate)
    {
        GlobalDelegate.OnHomeButtonSelect?.Invoke(tabs[index], index);
    }

    public void ScrollToDefaultIndex()
    {
        ScrollToIndex(DEFAULT_INDEX, false);
    }
}
