/// <summary>A call to the native SDK, or a value it hands back.</summary>
public class SDKData
{
    public int ID;
    public int intValue;
    public string stringValue;
}
