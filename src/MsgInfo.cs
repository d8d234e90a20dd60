/// <summary>A native SDK call: its id and its data.</summary>
public class MsgInfo
{
    public int ID;
    public object data;

    public MsgInfo(int id, object data)
    {
        ID = id;
        this.data = data;
    }
}
