/*
 * An item identified by type, color and level, used as the target of a DestroyItem task.
 */
namespace FruitGarden
{
    public class BaseItemData
    {
        public int type;
        public int color;
        public int level;

        public BaseItemData(int type, int color, int level)
        {
            this.type = type;
            this.color = color;
            this.level = level;
        }
    }
}
