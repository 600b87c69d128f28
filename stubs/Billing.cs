// Stand-ins for the billing and store bridges: AndroidManager with AndroidPF (the Android
// carrier-billing bridge), CmBillingAndroid (the China Mobile billing SDK) and IOSPay (the App
// Store bridge). They answer unpaid: only a test's own call to SetPaid makes them answer paid.
// Answers come back at the next frame, by message to the game's object, as the platforms send them.
using UnityEngine;

public enum AndroidPF { MM, HE, WO, DX }

public static class AndroidManager
{
    public delegate void BuyCallBack();

    public static AndroidPF PF = AndroidPF.MM;
    public static BuyCallBack BuyOnSuc;
    static bool paid;

    /// <summary>For tests only: whether the next orders are paid.</summary>
    public static void SetPaid(bool value) { paid = value; }

    public static void InitAn() { Debug.Log("AndroidManager: " + PF); }

    public static Umeng.GA.PaySource GetUserChannelID()
    {
        switch (PF)
        {
            case AndroidPF.WO: return Umeng.GA.PaySource.ChinaUnicom;
            case AndroidPF.DX: return Umeng.GA.PaySource.ChinaTelecom;
            default: return Umeng.GA.PaySource.ChinaMobile;
        }
    }

    /// <summary>The answer goes to the object named MMOrderManager.</summary>
    public static void Order(string code, int count)
    {
        bool answer = paid;
        Engine.Post(() => GameObject.Find("MMOrderManager")?.SendMessage(answer ? "AndroidBuySuc" : "AndroidBuyFail", answer ? code : "购买失败！"));
    }

    public static void MoreGame() { Debug.Log("AndroidManager: more games"); }

    public static void GameQuit() { Application.Quit(); }
}

public class CmBillingAndroid
{
    public static readonly CmBillingAndroid Instance = new CmBillingAndroid();
    static bool paid;

    /// <summary>For tests only: whether the next billings are paid.</summary>
    public static void SetPaid(bool value) { paid = value; }

    public bool GetActivateFlag(string index) => false;

    /// <summary>Answers "index|1" (paid) or "index|2" (failed) to the named object's method.</summary>
    public void DoBilling(bool useSms, bool isRepeated, string index, string cpParam, string gameObject, string callback)
    {
        string answer = index + (paid ? "|1" : "|2");
        Engine.Post(() => GameObject.Find(gameObject)?.SendMessage(callback, answer));
    }
}

public static class IOSPay
{
    /// <summary>The App Store sells nothing here: no purchase is ever reported.</summary>
    public static void BuyDiamond(string productId) { Debug.Log("IOSPay: no store for " + productId); }

    public static void OpenEvaluation() { Debug.Log("IOSPay: evaluation page"); }
}
