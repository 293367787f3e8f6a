///
/// Debug message output window.
///

using UnityEngine;
using System.Collections.Generic;
using Framework.Interfaces;
using Framework.Core;

public class DebugView : View
{
    /// <summary>
    /// Set in Awake from the children. It stays null when no ChatInput exists, and AddLogStr then
    /// drops every message.
    /// </summary>
    private ChatInput m_ChatInput;
 
    //讯息注册列表
    private List<string> MessageList { get { return new List<string>() {
            "UpdateMessage",
            "UpdateExtract",
            "UpdateDownload",
            "UpdateProgress",
         }; } }

    void Awake()
    {
        // Clears any registration for these names before registering them again. MessageList
        // builds a new list on each read, so both calls get equal but separate lists.
        RemoveMessage(this, MessageList);
        RegisterMessage(this, MessageList);

        m_ChatInput = GetComponentInChildren<ChatInput>();

    }

    public override void OnMessage(INotification message)
    {
        string name = message.Name;
        object body = message.Body;
        // Each of the four registered names passes the body's string form to its own handler, and
        // every handler forwards it to the chat log. Other names fall through.
        switch (name)
        {
			case "UpdateMessage":
                UpdateMessage(body.ToString());
                break;
			case "UpdateExtract":
                UpdateExtract(body.ToString());
                break;
            case "UpdateDownload":
                UpdateDownload(body.ToString());
                break;
            case "UpdateProgress":
                UpdateProgress(body.ToString());
                break;
        }
    }

    /// <remarks>软件更新-序列化文件信息.</remarks>
    public void UpdateMessage(string data)
    {
        AddLogStr(data);
    }
    /// <remarks>软件更新-解压信息.</remarks>
    public void UpdateExtract(string data)
    {
        AddLogStr(data);
    }
    /// <remarks>软件更新-下载信息.</remarks>
    public void UpdateDownload(string data)
    {
        AddLogStr(data);
    }
    /// <remarks>软件更新-更新进度.</remarks>
	public void UpdateProgress(string data)
    {
        AddLogStr(data);
    }

    /// <summary>
    /// 添加文本log
    /// </summary>
    private void AddLogStr(string value)
    {
        if (null == m_ChatInput)
	    {
		    return;
	    }

        // ChatInput.OnAddLog itself ignores empty strings and a missing text list.
        m_ChatInput.OnAddLog(value);
    }
}
