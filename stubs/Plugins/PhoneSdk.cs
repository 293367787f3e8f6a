// Stand-in for the phone's native SDK (sign-in, payment, local notifications, clipboard) that the
// game reaches through FendaFen.PluginsProxy. This host has no such SDK: sign-in answers "not
// signed in", payment "unpaid", and no notification is shown.
using System;

public static class PhoneSdk
{
    /// <summary>Text held by the clipboard.</summary>
    public static string Clipboard = "";

    /// <summary>Back to an empty clipboard (UnityHost.Reset).</summary>
    internal static void Reset()
    {
        Clipboard = "";
    }

    /// <summary>The signed-in account: null, no one signs in on this host.</summary>
    public static string Login()
    {
        return null;
    }

    /// <summary>Whether the order was paid: never on this host.</summary>
    public static bool Pay(string order)
    {
        return false;
    }

    /// <summary>This host shows no notifications.</summary>
    public static void Schedule(int id, string title, string message, DateTime due, TimeSpan repeat)
    {
    }

    public static void Cancel(int id)
    {
    }

    public static void CancelAll()
    {
    }
}
