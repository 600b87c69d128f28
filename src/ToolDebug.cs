using UnityEngine;

/// <summary>
/// 调试输出
/// </summary>
public class ToolDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
