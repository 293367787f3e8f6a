using UnityEngine;
public class DBG : MonoBehaviour
{
    #region UI
    public bool isDebugShow = false;

    #endregion

    public static string debugString = string.Empty;

    public static void DEBUG_MSG(object s)
    {
    }
    public static void WARNING_MSG(object s)
    {
    }
    public static void ERROR_MSG(object s)
    {
    }
    public static void ImportantError(object s)
    {
#if UNITY_EDITOR
        Debug.LogError(s);
#endif
    }

    public static void printLog(string log)
    {
        debugString += log + "\r\n";
    }
}
