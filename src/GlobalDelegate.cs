using System;
using UnityEngine.UI;

public static class GlobalDelegate
{
    /// <summary>Raised with the tab button and page index when a home page is chosen.</summary>
    public static Action<Button, int> OnHomeButtonSelect;
    public static Action OnButtonClick = delegate { };
}
