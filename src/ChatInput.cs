using UnityEngine;

/// <summary>
/// Simple script used in the Chat example available in Example 3.
/// </summary>

[RequireComponent(typeof(UIInput))]
[AddComponentMenu("NGUI/Examples/Chat Input")]
public class ChatInput : MonoBehaviour
{
    public UITextList textList;

    private UIInput m_Input;
    
    void Start()
    {
        m_Input = GetComponent<UIInput>();
        // Limits the input label to a single line.
        m_Input.label.maxLineCount = 1;
    }

    public void OnSubmit()
    {
        if (null == textList)
        {
            return;
        }

        // NGUI markup is stripped first. Input that is empty after stripping is not added.
        string str = NGUIText.StripSymbols(m_Input.value);

        if ( !string.IsNullOrEmpty(str))
        {
            textList.Add(str);
            m_Input.value = string.Empty;
            // It's a good idea to keep the input selected after submitting a value.
            // This way the user can just type and hit enter multiple times in a row.
            m_Input.isSelected = false;
        }
    }

    /// <summary>
    /// Entry point for DebugView log lines. Null or empty strings are ignored, as is a missing
    /// textList.
    /// </summary>
    public void OnAddLog(string logStr)
    {
        if (null == textList || string.IsNullOrEmpty(logStr))
	    {
		    return;
	    }

        textList.Add(logStr);
    }
}
