// Stand-in for the phone's native SDK (sign-in, payment, local notifications, clipboard) that the
// game reaches through FendaFen.PluginsProxy. This host has no such SDK: sign-in answers "not
// signed in" and payment "unpaid"; only a test's own call (SignIn, SetPaymentsSucceed) changes that.
using System;
using System.Collections.Generic;

public static class PhoneSdk
{
    /// <summary>
    /// A notification the game scheduled: when it is due and how often it repeats (zero: once).
    /// </summary>
    public class Notification
    {
        public int Id;
        public string Title;
        public string Message;
        public DateTime Due;
        public TimeSpan Repeat;
    }

    private static string m_account;
    private static bool m_paymentsSucceed;

    /// <summary>Text held by the clipboard.</summary>
    public static string Clipboard = "";

    /// <summary>Scheduled notifications by id.</summary>
    public static readonly Dictionary<int, Notification> Notifications = new Dictionary<int, Notification>();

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

    public static void Schedule(int id, string title, string message, DateTime due, TimeSpan repeat)
    {
        Notifications[id] = new Notification { Id = id, Title = title, Message = message, Due = due, Repeat = repeat };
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
