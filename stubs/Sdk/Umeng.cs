// Stand-in for the Umeng analytics Unity SDK (namespace Umeng: GA, Analytics). Each call is only written to the log.
using System;

namespace Umeng
{
    /// <summary>
    /// In this stub each call only writes a line to the console, where the Umeng SDK records the
    /// event for its analytics.
    /// </summary>
    public static class GA
    {
        public enum PaySource
        {
            AppStore,
            支付宝,
            WeChat,
        }

        static void Log(string text)
        {
            Console.WriteLine("Umeng.GA." + text);
        }

        public static void StartLevel(string level) { Log("StartLevel " + level); }
        public static void FinishLevel(string level) { Log("FinishLevel " + level); }
        public static void SetUserLevel(int level) { Log("SetUserLevel " + level); }
        public static void Use(string item, int amount, double price) { Log("Use " + item + " " + amount + " " + price); }
        public static void Buy(string item, int amount, double price) { Log("Buy " + item + " " + amount + " " + price); }
        public static void Pay(double cash, PaySource source, double coin) { Log("Pay " + cash + " " + source + " " + coin); }
        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Log("Pay " + cash + " " + source + " " + item + " " + amount + " " + price);
        }
    }

    public static class Analytics
    {
        public static void Event(string eventId) { Console.WriteLine("Umeng.Analytics.Event " + eventId); }
    }
}
