using UnityEngine;

/// <summary>
/// 多国語対応を初期化するクラスです。
/// </summary>
public class I18NInitor : MonoBehaviour
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public I18NInitor()
    {
    }

    // Use this for initialization
    void Start()
    {

        // Forces language selection at scene start, before any text lookup needs it.
        I18N.Instance();
        
    }
}
