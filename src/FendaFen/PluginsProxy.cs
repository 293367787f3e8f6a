using System;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// Bridge to the phone's native SDK (login, pay, notifications, clipboard). Each call logs one
    /// line and hands on to the SDK; nothing in the game receives the SDK's answers, so none is
    /// passed back.
    /// </summary>
    public class PluginsProxy
    {
        /// <summary>Id of the notifications NotificationMessage schedules (it names none).</summary>
        private const int MESSAGE_NOTIFICATION_ID = 0;

        public static void ShowSdkLogin()
        {
            Debug.Log("PluginsProxy.ShowSdkLogin() -> " + (PhoneSdk.Login() ?? "not signed in"));
        }

        public static void SwitchLogin()
        {
            Debug.Log("PluginsProxy.SwitchLogin() -> " + (PhoneSdk.Login() ?? "not signed in"));
        }

        public static void Exit()
        {
            Debug.Log("PluginsProxy.Exit()");
            Application.Quit();
        }

        public static void GetPhoneInfo()
        {
            Debug.Log("PluginsProxy.GetPhoneInfo()");
        }

        public static void SetLoginInfo(string account, string info)
        {
            Debug.Log("PluginsProxy.SetLoginInfo(" + account + ", " + info + ")");
        }

        public static void StartPay(string order)
        {
            Debug.Log("PluginsProxy.StartPay(" + order + ") -> " + (PhoneSdk.Pay(order) ? "paid" : "unpaid"));
        }

        /// <summary>
        /// Schedules message at newDate, repeated daily when isRepeatDay.
        /// </summary>
        public static void NotificationMessage(string message, DateTime newDate, bool isRepeatDay)
        {
            Debug.Log("PluginsProxy.NotificationMessage(" + message + ", " + newDate + ", " + isRepeatDay + ")");
            PhoneSdk.Schedule(MESSAGE_NOTIFICATION_ID, "", message, newDate, isRepeatDay ? TimeSpan.FromDays(1) : TimeSpan.Zero);
        }

        public static void SendNotification(int id, TimeSpan delay, string title, string message)
        {
            Debug.Log("PluginsProxy.SendNotification(" + id + ", " + delay + ", " + title + ", " + message + ")");
            PhoneSdk.Schedule(id, title, message, DateTime.Now + delay, TimeSpan.Zero);
        }

        /// <summary>
        /// delay is in seconds; the colour is the notification's background, which the host does
        /// not show.
        /// </summary>
        public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor)
        {
            Debug.Log("PluginsProxy.SendNotification(" + id + ", " + delay + ", " + title + ", " + message + ")");
            PhoneSdk.Schedule(id, title, message, DateTime.Now.AddSeconds(delay), TimeSpan.Zero);
        }

        /// <summary>
        /// delay and timeout (the repeat interval) are in seconds.
        /// </summary>
        public static void SendRepeatingNotification(int id, long delay, long timeout, string title, string message, Color32 bgColor)
        {
            Debug.Log("PluginsProxy.SendRepeatingNotification(" + id + ", " + delay + ", " + timeout + ", " + title + ", " + message + ")");
            PhoneSdk.Schedule(id, title, message, DateTime.Now.AddSeconds(delay), TimeSpan.FromSeconds(timeout));
        }

        public static void CancelNotification(int id)
        {
            Debug.Log("PluginsProxy.CancelNotification(" + id + ")");
            PhoneSdk.Cancel(id);
        }

        public static void CancelAllNotifications()
        {
            Debug.Log("PluginsProxy.CancelAllNotifications()");
            PhoneSdk.CancelAll();
        }

        /// <summary>
        /// Calls a method of the Android activity; there is none on this host.
        /// </summary>
        public static void CallActivityFunction(string func, params object[] args)
        {
            Debug.Log("PluginsProxy.CallActivityFunction(" + func + ", " + string.Join(", ", args ?? new object[0]) + ")");
        }

        public static void copyTextToClipboard(string text)
        {
            Debug.Log("PluginsProxy.copyTextToClipboard(" + text + ")");
            PhoneSdk.Clipboard = text ?? "";
        }

        public static string getTextFromClipboard()
        {
            return PhoneSdk.Clipboard;
        }
    }
}
