// Stand-in for the app's message framework (AppFacade, Controller, IMessage, IView): a message
// reaches every view registered for its name; managers are kept by name.
using System.Collections.Generic;

public interface IMessage
{
    string Name { get; }
    object Body { get; }
}

public interface IView
{
    void OnMessage(IMessage message);
}

public class Message : IMessage
{
    public string Name { get; }
    public object Body { get; }
    public Message(string name, object body) { Name = name; Body = body; }
}

public class Controller
{
    public static readonly Controller Instance = new Controller();
    readonly Dictionary<string, List<IView>> views = new Dictionary<string, List<IView>>();

    public void RegisterViewCommand(IView view, params string[] commandNames)
    {
        foreach (var name in commandNames)
        {
            if (!views.ContainsKey(name))
                views[name] = new List<IView>();
            views[name].Add(view);
        }
    }

    public void ExecuteCommand(IMessage message)
    {
        if (views.TryGetValue(message.Name, out var list))
            foreach (var view in list.ToArray())
                view.OnMessage(message);
    }
}

public class AppFacade
{
    public static readonly AppFacade Instance = new AppFacade();
    readonly Dictionary<string, object> managers = new Dictionary<string, object>();

    public void SendMessageCommand(string name, object body = null) { Controller.Instance.ExecuteCommand(new Message(name, body)); }
    public void AddManager(string name, object manager) { managers[name] = manager; }
    public T GetManager<T>(string name) { return (T)managers[name]; }
}
