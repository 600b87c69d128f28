/*
 * Hides the table object while a guest is entering and shows it again when the guest begins to
 * leave; Pause freezes game time by setting the time scale to zero.
 */
using UnityEngine;

public class ChairsTable:MonoBehaviour
{
    /// <summary>
    /// 桌面
    /// </summary>
    public GameObject Tables;

    /// <summary>
    /// 客人进入排队的状态
    /// </summary>
    public void OnGuestEnter() {      
        Tables.SetActive(false);
    }

    /// <summary>
    /// 客人开始离开的状态
    /// </summary>
    public void OnGuestBeginLeave() { 
        Tables.SetActive(true);
    }

    public void Pause()
    {
        Time.timeScale = 0;
    }

    public void ChairShortMailPromote()
    {
    }
}
