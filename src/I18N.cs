/*
 * Picks the UI language once from the device's system language and forwards string lookups to
 * Localization. I18NInitor's Start is what creates the single instance.
 */
using UnityEngine;

/// <summary>
/// 多国語対応を管理するクラスです。
/// </summary>
public class I18N
{
    public static I18N _instance;
    private I18N()
    {

        SystemLanguage l = Application.systemLanguage;
        Debug.Log("SystemLanguage:" + l);
        // Only English maps to Locale.en; every other system language, Japanese included, falls
        // back to Locale.zh.
        if (l == SystemLanguage.English)
        {
            Language = Locale.en;
        } else {
            Language = Locale.zh;
        }

        // Localization receives the enum member's name, for example "en". Assigning Language later
        // does not update it.
        Localization.language = Language.ToString();

    }



    #region Localeをセットするプロパティ
    ///Localeをセットします
    private readonly static object lockHelper = new object();
    public Locale Language { get; set; }
    #endregion

   

    #region 单实例
    /// <summary>
    /// Locale問わず唯一のインスタンスを返却するシングルトン
    /// </summary>
    /// <returns>I18N</returns>
    public static I18N Instance()
    {
        if (_instance == null)
        {
            // The second null check inside the lock keeps two threads that both saw null from each
            // building an instance.
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new I18N();
                }
            }
        }
        return _instance;
    }
    #endregion

    /// <summary>
    /// keyを元に対応データを取得するメソッド
    /// </summary>
    /// <param name="key">Key.</param>
    public string Get(string key)
    {
        return Localization.Get(key);
    }


}
