// Stand-in for the phone's native SDK (sign-in, payment, local notifications, clipboard) that the
// game reaches through FendaFen.PluginsProxy. This host has no such SDK: sign-in answers "not
// signed in" and payment "unpaid"; only a test's own call (SignIn, SetPaymentsSucceed) changes that.
using System;
using System.Collections.Generic;

public static class PhoneSdk
{
    private static string m_account;
    private static bool m_paymentsSucceed;

    /// <summary>The scheduled local notifications: id to message.</summary>
    public static readonly Dictionary<int, string> Notifications = new Dictionary<int, string>();

    /// <summary>Text held by the clipboard.</summary>
    public static string Clipboard = "";

    /// <summary>For tests only: the account a sign-in answers with (null: not signed in).</summary>
    public static void SignIn(string account)
    {
        m_account = account;
    }

    /// <summary>For tests only: whether a payment is answered as paid.</summary>
    public static void SetPaymentsSucceed(bool paid)
    {
        m_paymentsSucceed = paid;
    }

    /// <summary>Back to not signed in, unpaid, no notifications and an empty clipboard (UnityHost.Reset).</summary>
    internal static void Reset()
    {
        m_account = null;
        m_paymentsSucceed = false;
        Clipboard = "";
        Notifications.Clear();
    }

    /// <summary>The signed-in account, or null when not signed in.</summary>
    public static string Login()
    {
        return m_account;
    }

    /// <summary>Whether the order was paid.</summary>
    public static bool Pay(string order)
    {
        return m_paymentsSucceed;
    }

    /// <summary>Keeps the notification under its id (this host shows none).</summary>
    public static void Schedule(int id, string title, string message, DateTime due, TimeSpan repeat)
    {
        Notifications[id] = message;
    }

    public static void Cancel(int id)
    {
        Notifications.Remove(id);
    }

    public static void CancelAll()
    {
        Notifications.Clear();
    }
}
