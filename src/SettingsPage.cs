/*
 * A popup page adding no behavior of its own to TTUIPage.
 */
using TinyTeam.UI;

public class SettingsPage : TTUIPage
{
    public SettingsPage()
        : base(UIType.PopUp, UIMode.DoNothing, UICollider.None) { }
}
