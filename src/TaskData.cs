namespace FruitGarden
{
    /// <summary>A task: reach count of its type to earn coins; item is the DestroyItem target.</summary>
    public class TaskData
    {
        public int id;
        public TaskType type;
        public int count;
        public int coins;
        public BaseItemData item;

        public TaskData(int id, TaskType type, int count, int coins, BaseItemData item = null)
        {
            this.id = id;
            this.type = type;
            this.count = count;
            this.coins = coins;
            this.item = item;
        }
    }
}
