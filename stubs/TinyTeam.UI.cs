// Stand-in for the TinyTeam UI page framework (TinyTeam.UI): one instance per page type, its view
// loaded on the first show as TYPE(Clone) under the root object of its UIType (e.g. NormalRoot).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TinyTeam.UI
{
    public enum UIType { Normal, PopUp }
    public enum UIMode { DoNothing }
    public enum UICollider { None }

    public abstract class TTUIPage : IView
    {
        public const float HIDE_TIME = 0.2f;
        static readonly Dictionary<Type, TTUIPage> pages = new Dictionary<Type, TTUIPage>();
        public UIType type;
        public GameObject gameObject;
        public Transform transform;

        public TTUIPage(UIType type, UIMode mode, UICollider collider) { this.type = type; }

        public virtual void Awake(GameObject go) { }
        public virtual void Active() { gameObject.SetActive(true); }
        public virtual void Hide() { gameObject.SetActive(false); }
        public virtual void Refresh() { }
        public virtual void OnMessage(IMessage message) { }

        public static T ShowPage<T>() where T : TTUIPage, new()
        {
            if (!pages.TryGetValue(typeof(T), out var page))
            {
                page = pages[typeof(T)] = new T();
                var root = GameObject.Find(page.type + "Root") ?? new GameObject(page.type + "Root");
                page.gameObject = UnityEngine.Object.Instantiate(Resources.Load(typeof(T).Name), root.transform);
                page.transform = page.gameObject.transform;
                page.Awake(page.gameObject);
            }
            page.Active();
            page.Refresh();
            return (T)page;
        }
    }
}
