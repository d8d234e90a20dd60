using FruitGarden;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A task list cell: the task's goal and its coin reward on the child Texts goal and reward.</summary>
public class TaskItem : MonoBehaviour
{
    public void SetData(TaskData data)
    {
        string goal;
        if (data.type == TaskType.PassLevel)
            goal = "Pass " + data.count + " levels";
        else if (data.type == TaskType.DestroyItem)
            goal = "Destroy " + data.count + " of item " + data.item.type + "-" + data.item.color + "-" + data.item.level;
        else
            goal = "Purchase " + data.count + " times";
        transform.Find("goal").GetComponent<Text>().text = goal;
        transform.Find("reward").GetComponent<Text>().text = data.coins + " coins";
    }
}
