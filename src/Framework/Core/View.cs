using System.Collections.Generic;
using Framework.Interfaces;
using Framework.Utils;
using UnityEngine;

namespace Framework.Core
{
    /// <summary>
    /// Base of the manager components: a MonoBehaviour that can listen to facade notifications.
    /// </summary>
    public class View : MonoBehaviour
    {
        /// <summary>
        /// After this, each notification sent under one of the names reaches view.OnMessage.
        /// </summary>
        protected void RegisterMessage(View view, List<string> messages)
        {
            Singleton<GameFacade>.Instance.RegisterMessage(view, messages);
        }

        protected void RemoveMessage(View view, List<string> messages)
        {
            Singleton<GameFacade>.Instance.RemoveMessage(view, messages);
        }

        /// <summary>
        /// Called for each notification the view registered for; a view that registers overrides it.
        /// </summary>
        public virtual void OnMessage(INotification message)
        {
        }
    }
}
