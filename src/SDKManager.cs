/*
 * Wraps the Umeng analytics and social SDK calls. InitSDK must run first: it takes the pay source
 * and channel from AndroidManager, starts analytics with the app key and channel, and sets the
 * share keys and target link. PayInfo, BuyInfo and StartLevel forward counts to analytics. Share
 * writes the bundled icon to persistent storage and opens the share panel for the listed
 * platforms, and ShareCallBack reports the outcome.
 */
using UnityEngine;

/// <summary>
/// SDK调用封装管理类
/// </summary>
public class SDKManager
{

    #region 友盟
    /// <summary>
    /// 友盟APPKEY
    /// </summary>
    private const string APPKEY = "YOUR_UMENG_APPKEY";

    /// <summary>
    /// Replaced by the AndroidManager channel in InitSDK.
    /// </summary>
    private static string ChannelId = "Android";

    #endregion

    #region 微博
    /// <summary>
    /// APP下载页
    /// </summary>
    private const string AppUrl = "http://itunes.apple.com/us/app/idYOUR_APP_ID";
	public static Texture2D texture;
    #endregion


    /// <summary>
    /// Platforms offered in the share panel, in this order.
    /// </summary>
    static Platform[] platforms = new[] { Platform.QQ, Platform.SINA, Platform.WEIXIN, Platform.WEIXIN_CIRCLE };
    static Umeng.GA.PaySource paySource;



    /// <summary>
    /// 初始化SDK 在初始化时最先调用
    /// </summary>
    public static void InitSDK()
    {
        Debug.Log("开始初始化SDK");
        // paySource is stored for PayInfo, so PayInfo called before InitSDK passes the field's
        // default value.
        paySource = AndroidManager.GetUserChannelID();
        ChannelId = AndroidManager.PF.ToString();
        //初始化友盟
        Umeng.Analytics.StartWithAppKeyAndChannelId(APPKEY, ChannelId);
        //开启log
        Umeng.Analytics.SetLogEnabled(false);
        //设置分享下载地址
        Social.SetTargetUrl(AppUrl);
        //设置分享使用
		Social.SetAppKey(APPKEY);
        Social.SetQQAppIdAndAppKey("YOUR_QQ_APP_ID", "YOUR_QQ_APP_KEY"); 
        Social.SetWechatAppId("YOUR_WECHAT_APP_ID");
    }

    /// <summary>
    /// 充值计数
    /// </summary>
    /// <param name="rmb">RMB金额</param>
    /// <param name="diamond">钻石金额</param>
    public static void PayInfo(int rmb, int diamond)
    {
        Umeng.GA.Pay(rmb, paySource, diamond);
    }

    /// <summary>
    /// 购买计数
    /// </summary>
    /// <param name="itemname">购买的物品名称</param>
    /// <param name="count">数量</param>
    /// <param name="price">单价</param>
    public static void BuyInfo(string itemname, int count, int price)
    {
        Umeng.GA.Buy(itemname, count, price);
    }

    /// <summary>
    /// 关卡开始计数
    /// </summary>
    /// <param name="lvname"></param>
    public static void StartLevel(string lvname)
    {
        Umeng.GA.StartLevel(lvname);
    }

    /// <summary>
    /// 检查版本
    /// </summary>
    public static void CheckUpdate()
    {
		
    }

    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="value"></param>
    public static void Share(string value)
    {
		Debug.Log("分享开始! : " + value);
		texture = Resources.Load ("Icon-152") as Texture2D;
		// The share call takes a file path, so the icon is encoded to PNG and written to
		// persistentDataPath first, overwriting the file on each share; EncodeToPNG needs a
		// readable texture.
		System.IO.File.WriteAllBytes (Application.persistentDataPath+"/icon.png", texture.EncodeToPNG());
		Social.OpenShareWithImagePath(platforms, value, Application.persistentDataPath+"/icon.png", ShareCallBack);
		Debug.Log("分享结束! : " + value);
    }

    /// <summary>
    /// 分享回调
    /// </summary>
    /// <param name="platform">平台</param>
    /// <param name="stCode">返回码</param>
    /// <param name="errorMsg">返回消息</param>
    static void ShareCallBack(Platform platform, int stCode, string errorMsg)
    {
        // Status 200 counts as success; EntranceController is told only when the Entrance scene is
        // loaded.
        if (stCode == 200)
        {
            Debug.Log("分享成功");
            if (Application.loadedLevelName == "Entrance")
            {
                EntranceController.instance.ShareSuc();
            }
         
        }
        else
        {
            Debug.Log("分享失败" + errorMsg);
        }

    }

}
