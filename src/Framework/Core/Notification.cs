/*
 * Message object passed through the facade. The name is fixed at construction, while body and type
 * can still be set afterwards. ToString joins all three for logging and prints "null" for a
 * missing body or type.
 */
using System;

namespace Framework.Core
{
    public class Notification : Interfaces.INotification
    {
        private string m_Name;
        private string m_Type;
        private object m_Body;

        /// <summary>
        /// The shorter constructors chain into the three-argument one, leaving the omitted body and
        /// type null.
        /// </summary>
        public Notification(string name) : this(name, null, null)
        {
        }

        public Notification(string name, object body) : this(name, body, null)
        {
        }

        public Notification(string name, object body, string type)
        {
            m_Name = name;
            m_Body = body;
            m_Type = type;
        }

        public override string ToString()
        {
            string msg = "Notification Name: " + Name;
            msg += "\nBody:" + ((Body == null) ? "null" : Body.ToString());
            msg += "\nType:" + ((Type == null) ? "null" : Type);
            return msg;
        }


        /// <summary>
        /// Name has no setter, so it cannot change after construction; all three properties are
        /// virtual.
        /// </summary>
        public virtual string Name
        {
            get { return m_Name; }
        }

        public virtual object Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }

        public virtual string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
    }
}
