// Stand-in for the Umeng analytics SDK (namespace Umeng: Analytics, GA) and its share SDK
// (Social, Platform). Analytics keeps what it was told; sharing answers 200 when the image file
// is there.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        public static string ChannelId { get; private set; }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            ChannelId = channelId;
            Debug.Log("Umeng: started on channel " + channelId);
        }

        public static void SetLogEnabled(bool enabled) { }
    }

    public static class GA
    {
        public enum PaySource { AppStore, ChinaMobile, ChinaUnicom, ChinaTelecom }

        /// <summary>The events reported so far, one line each.</summary>
        public static readonly List<string> Events = new List<string>();

        static void Report(string line)
        {
            Events.Add(line);
            Debug.Log("Umeng: " + line);
        }

        public static void Pay(double cash, PaySource source, double coin) => Report("Pay " + cash + " " + source + " " + coin);
        public static void Buy(string item, int amount, double price) => Report("Buy " + item + " " + amount + " " + price);
        public static void StartLevel(string level) => Report("StartLevel " + level);
    }
}

public enum Platform { QQ, SINA, WEIXIN, WEIXIN_CIRCLE }

public static class Social
{
    public delegate void ShareDelegate(Platform platform, int stCode, string errorMsg);

    public static void SetTargetUrl(string url) { }
    public static void SetAppKey(string appKey) { }
    public static void SetQQAppIdAndAppKey(string appId, string appKey) { }
    public static void SetWechatAppId(string appId) { }

    public static void OpenShareWithImagePath(Platform[] platforms, string text, string imagePath, ShareDelegate callback)
    {
        if (File.Exists(imagePath)) callback(platforms[0], 200, "");
        else callback(platforms[0], 404, "no image at " + imagePath);
    }
}
