/*
 * A popup page adding no behavior beyond what TTUIPage gives.
 */
using TinyTeam.UI;

public class LoginRewardPage : TTUIPage
{
    public LoginRewardPage()
        : base(UIType.PopUp, UIMode.DoNothing, UICollider.None) { }
}
