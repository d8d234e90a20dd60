using UnityEngine;
using UnityEngine.UI;

/// <summary>A leaderboard row: its child Texts rank, score and name, and the Image head.</summary>
public class RankItem : MonoBehaviour
{
    public void SetData(RankItemData data)
    {
        transform.Find("rank").GetComponent<Text>().text = data.rank.ToString();
        transform.Find("score").GetComponent<Text>().text = data.score;
        SetPlayerName(data.userName);
    }

    public void SetPlayerName(string playerName)
    {
        transform.Find("name").GetComponent<Text>().text = playerName;
    }

    public void SetImageSprite(Sprite sprite)
    {
        transform.Find("head").GetComponent<Image>().sprite = sprite;
    }
}
