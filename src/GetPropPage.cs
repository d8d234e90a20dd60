/*
 * A popup page that, once awakened, listens for ON_TASK_REWARD and writes that message body's
 * intValue into its Frame/Text label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TinyTeam.UI
{
    /// <summary>Shows the coins of a reward, sent as ON_TASK_REWARD with SDKData.intValue.</summary>
    public class GetPropPage : TTUIPage
    {
        Text coinsText;

        public GetPropPage()
            : base(UIType.PopUp, UIMode.DoNothing, UICollider.None) { }

        public override void Awake(GameObject go)
        {
            base.Awake(go);
            Controller.Instance.RegisterViewCommand(this, "ON_TASK_REWARD");
            coinsText = transform.Find("Frame/Text").GetComponent<Text>();
        }

        public override void OnMessage(IMessage message)
        {
            // The body must be an SDKData; any other body makes the cast throw.
            if (message.Name == "ON_TASK_REWARD")
                coinsText.text = ((SDKData)message.Body).intValue.ToString();
        }
    }
}
