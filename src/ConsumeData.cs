/// <summary>An analytics record of what the player spent or earned.</summary>
public class ConsumeData
{
    public string name;
    public double value;
    public int count;

    public ConsumeData(string name, double value, int count)
    {
        this.name = name;
        this.value = value;
        this.count = count;
    }
}
