/*
 * Lazily creates one shared T with Activator. Double-checked locking makes concurrent first calls
 * build only one instance.
 */
using System;

namespace Framework.Utils
{
    public class Singleton<T>
    {
        static T m_Instance = default(T);
        static readonly object m_LockObj = new object();

        public static T Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_LockObj)
                    {
                        if (m_Instance == null)
                        {
                            // Passing true allows T to have a nonpublic parameterless constructor.
                            m_Instance = (T)Activator.CreateInstance(typeof(T), true);
                        }
                    }
                }
                return m_Instance;
            }
        }
    }
}
