/*
 * Kinds of task; TaskItem words the goal differently for each one.
 */
namespace FruitGarden
{
    public enum TaskType
    {
        PassLevel,
        DestroyItem,
        PurchaseTime,
    }
}
