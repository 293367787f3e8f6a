using System;
using System.Collections.Generic;
using Framework.Interfaces;
using UnityEngine;

namespace Framework.Core
{
    /// <summary>
    /// Keeps the commands registered by notification name, the views listening to names and the
    /// managers by key. Manager components live on the GameObject "GameManager".
    /// </summary>
    public class Facade
    {
        public const string GAME_MANAGER_NAME = "GameManager";

        private Dictionary<string, Type> m_CommandMap;
        private Dictionary<string, List<View>> m_ViewMap;
        private Dictionary<string, object> m_Managers;
        private GameObject m_GameManager;

        protected Facade()
        {
            InitFramework();
        }

        /// <summary>
        /// Sets up the empty command, view and manager tables; subclasses register their commands
        /// after calling this.
        /// </summary>
        protected virtual void InitFramework()
        {
            m_CommandMap = new Dictionary<string, Type>();
            m_ViewMap = new Dictionary<string, List<View>>();
            m_Managers = new Dictionary<string, object>();
        }

        /// <summary>
        /// commandType must implement ICommand and have a parameterless constructor; a second
        /// registration under the same name replaces the first.
        /// </summary>
        public void RegisterCommand(string name, Type commandType)
        {
            m_CommandMap[name] = commandType;
        }

        public void RemoveCommand(string name)
        {
            m_CommandMap.Remove(name);
        }

        /// <summary>
        /// Makes a new instance of the command registered under name and runs it, then tells each
        /// view registered for name. A name with neither does nothing.
        /// </summary>
        public void SendNotification(string name, object body = null, string type = null)
        {
            INotification note = new Notification(name, body, type);
            Type commandType;
            if (m_CommandMap.TryGetValue(name, out commandType))
            {
                ICommand command = (ICommand)Activator.CreateInstance(commandType);
                command.Execute(note);
            }
            List<View> views;
            if (m_ViewMap.TryGetValue(name, out views))
            {
                foreach (View view in views.ToArray())
                {
                    view.OnMessage(note);
                }
            }
        }

        public void RegisterMessage(View view, List<string> messages)
        {
            foreach (string name in messages)
            {
                List<View> views;
                if (!m_ViewMap.TryGetValue(name, out views))
                {
                    views = new List<View>();
                    m_ViewMap[name] = views;
                }
                if (!views.Contains(view))
                {
                    views.Add(view);
                }
            }
        }

        public void RemoveMessage(View view, List<string> messages)
        {
            foreach (string name in messages)
            {
                List<View> views;
                if (m_ViewMap.TryGetValue(name, out views))
                {
                    views.Remove(view);
                }
            }
        }

        /// <summary>
        /// Finds the GameObject "GameManager" in the scene, or makes it.
        /// </summary>
        public GameObject GetGameManager()
        {
            if (m_GameManager == null)
            {
                m_GameManager = GameObject.Find(GAME_MANAGER_NAME);
                if (m_GameManager == null)
                {
                    m_GameManager = new GameObject(GAME_MANAGER_NAME);
                }
            }
            return m_GameManager;
        }

        public void AddManager(string name, object manager)
        {
            m_Managers[name] = manager;
        }

        /// <summary>
        /// Adds T to the GameObject "GameManager" (its Awake runs there) and keeps it under name.
        /// </summary>
        public T AddManager<T>(string name) where T : Component
        {
            T manager = GetGameManager().AddComponent<T>();
            m_Managers[name] = manager;
            return manager;
        }

        /// <summary>
        /// The manager kept under name, or null before it is added.
        /// </summary>
        public object GetManager(string name)
        {
            object manager;
            m_Managers.TryGetValue(name, out manager);
            return manager;
        }

        public T GetManager<T>(string name) where T : class
        {
            return GetManager(name) as T;
        }
    }
}
