/*
 * Holds the PlayerPrefs key names and tuning values shared by the save and settings code. It also
 * defines the furniture type enum, whose values are compared with the integer FurnitureType in
 * shop item data.
 */
using UnityEngine;

/// <summary>
/// 静态数据管理定义静态枚举数据类型
/// </summary>
public class StaticDataManager 
{
    public static string CompleteTaskHighestScore = "HighestScore";
    public static string CompleteTasksKey = "CompleteTask2";

    /// <summary>
    /// 当前店铺搭配
    /// </summary>
    public static string CurrentFurnitureKey = "CurrentFurnitures2";
    public static string Diamond = "Diamond";
    public static string Gold = "Gold";


    /// <summary>
    /// 失败时显示菜品ID
    /// </summary>
    public static int failFoodID = 1000;

    /// <summary>
    /// 该值不建议大于50
    /// </summary>
    public static int MtrlMaxCountToCancelSend = 20;

    public static string PlayBackGroundMusic = "PlayBGM";
    public static string PlaySoundEffect = "PlaySoundEffect";
    public static string ShowNotice = "ShowNotice";
    /// <summary>
    /// The guide saves "End" under this key; an empty value means the guide has not been seen yet.
    /// </summary>
    public static string FirstGuideShowed = "FirstGuide";
    public static string NumToRecordComment = "CommentRecord";

    public static string LastShareTime = "LastShareTime";
    public static string IfShareToday = "IfShareToday";

    public static string IosRootTime = "IosRootTime";
    public static string IfPlayedFirstTask = "IfPlayedFirstTask";

    /// <summary>
    /// 清空所有存储
    /// </summary>
    public static void DeleteAllSaveData() {
        // Deletes nine keys; NumToRecordComment, LastShareTime, IfShareToday, IosRootTime and
        // IfPlayedFirstTask are kept. Deleting FirstGuideShowed makes the tutorial show again.
        PlayerPrefs.DeleteKey(CompleteTaskHighestScore);
        PlayerPrefs.DeleteKey(CompleteTasksKey);
        PlayerPrefs.DeleteKey(CurrentFurnitureKey);
        PlayerPrefs.DeleteKey(Diamond);
        PlayerPrefs.DeleteKey(Gold);
        PlayerPrefs.DeleteKey(PlayBackGroundMusic);
        PlayerPrefs.DeleteKey(PlaySoundEffect);
        PlayerPrefs.DeleteKey(ShowNotice);
        PlayerPrefs.DeleteKey(FirstGuideShowed);
    }

    /// <summary>
    /// 装修物件类型
    /// </summary>
    public enum FurnitureType
    {
        /// <summary>
        /// 电话
        /// </summary>
        Phone=1,

        /// <summary>
        /// 蛋糕
        /// </summary>
        Cake=2,

        /// <summary>
        /// 猫
        /// </summary>
        Cat=3,

        /// <summary>
        /// 墙纸
        /// </summary>
        Wallpaper=4,

        /// <summary>
        /// 桌子
        /// </summary>
        desk=5,

        /// <summary>
        /// 椅子
        /// </summary>
        chair=6
        
    }
}
