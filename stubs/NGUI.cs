// Stand-in for the NGUI interface library: widgets, labels, sprites, grids, buttons, toggles,
// panels, tweens, event delegates, NGUITools and Localization. Only what the game's scripts call;
// nothing is drawn, the objects keep their state for the host to show as text.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class UIRect : MonoBehaviour { }

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;
    public AspectRatioSource keepAspectRatio;
    public float alpha { get => color.a; set => color.a = value; }
    /// <summary>
    /// SetAnchor has an empty body in this stub; NGUI's anchors the widget's sides to the given
    /// transform.
    /// </summary>
    public void SetAnchor(Transform t) { }
    /// <summary>
    /// MakePixelPerfect is empty in this stub; NGUI's resizes the widget to the native size of its
    /// sprite or texture and snaps it to whole pixels.
    /// </summary>
    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = "";
    public NGUIText.Alignment alignment;
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }
}

public class UIPanel : UIRect
{
    public float alpha = 1;
    public int depth;
    public Vector2 clipOffset;
}

public class UIRoot : MonoBehaviour
{
    void Awake() { float s = 2f / Screen.height; transform.localScale = new Vector3(s, s, s); }
}

public class UIScrollView : MonoBehaviour { }

public class UIScrollBar : MonoBehaviour
{
    public float barSize = 1;
}

/// <summary>Recenter picks the child nearest the clip centre of the panel on this object.</summary>
public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject;
    /// <summary>
    /// Recenter only sets centeredObject and moves nothing in this stub; NGUI's also springs the
    /// scroll view so that child comes to the centre.
    /// </summary>
    public void Recenter()
    {
        UIPanel panel = GetComponent<UIPanel>();
        Vector2 centre = panel != null ? panel.clipOffset : new Vector2();
        centeredObject = transform.Cast<Transform>().Where(t => t.gameObject.activeSelf)
            .OrderBy(t => Math.Abs(t.localPosition.x - centre.x) + Math.Abs(t.localPosition.y - centre.y))
            .Select(t => t.gameObject).FirstOrDefault();
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200;
    public float cellHeight = 200;
    public int maxPerLine;

    public List<Transform> GetChildList() => transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();

    public void AddChild(Transform t)
    {
        t.parent = transform;
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        for (int i = 0; i < list.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0, cell = maxPerLine > 0 ? i % maxPerLine : i;
            list[i].localPosition = new Vector3(cell * cellWidth, -line * cellHeight, 0);
        }
    }
}

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    public bool oneShot;
    [NonSerialized] Callback callback;

    public EventDelegate() { }
    public EventDelegate(Callback call) { callback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public void Set(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
        callback = null;
    }

    bool Same(EventDelegate other) =>
        callback != null ? callback == other.callback : other.callback == null && target == other.target && methodName == other.methodName;

    public bool Execute()
    {
        if (callback != null) { callback(); return true; }
        if (target == null || methodName == null) return false;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m != null)
            {
                try { m.Invoke(target, null); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                return true;
            }
        }
        return false;
    }

    /// <summary>Runs each delegate of the list; one-shot delegates leave it after their run.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count;)
        {
            EventDelegate del = list[i];
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) list.RemoveAt(i); else i++;
        }
    }

    public static void Add(List<EventDelegate> list, EventDelegate del)
    {
        if (!list.Any(d => d.Same(del))) list.Add(del);
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite;
    [SerializeField] bool buttonEnabled = true;
    public bool isEnabled { get => buttonEnabled && enabled; set => buttonEnabled = value; }

    void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}

/// <summary>A change of value runs onChange; OnClick flips the value while enabled.</summary>
public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] bool state;
    public bool value
    {
        get => state;
        set
        {
            if (state == value) return;
            state = value;
            EventDelegate.Execute(onChange);
        }
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }
}

/// <summary>Tweens advance on unscaled time while enabled; onFinished runs at the end.</summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public Method method;
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    [SerializeField] float factor;
    [SerializeField] bool forward = true;

    public void PlayForward() => Play(true);
    public void PlayReverse() => Play(false);
    void Play(bool forwards)
    {
        forward = forwards;
        enabled = true;
        Sample();
    }

    public void ResetToBeginning()
    {
        factor = forward ? 0 : 1;
        Sample();
    }

    public void AddOnFinished(EventDelegate del) => EventDelegate.Add(onFinished, del);
    public void AddOnFinished(EventDelegate.Callback call) => EventDelegate.Add(onFinished, new EventDelegate(call));

    void Update()
    {
        float step = duration > 0 ? Time.unscaledDeltaTime / duration : 1;
        factor = Mathf.Clamp01(factor + (forward ? step : -step));
        Sample();
        if ((forward && factor >= 1) || (!forward && factor <= 0))
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    void Sample()
    {
        float t = factor;
        if (method == Method.EaseIn) t = t * t;
        else if (method == Method.EaseOut) t = 1 - (1 - t) * (1 - t);
        else if (method == Method.EaseInOut) t = t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
        OnUpdate(t);
    }

    protected abstract void OnUpdate(float t);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;
    protected override void OnUpdate(float t)
    {
        float a = from + (to - from) * t;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.alpha = a;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = a;
    }
}

public static class NGUITools
{
    public static float soundVolume = 1;

    /// <summary>A copy of prefab under parent, its local transform reset, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Engine.Clone(prefab, parent.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }
}

/// <summary>No translation file ships, so Get returns its key.</summary>
public static class Localization
{
    public static string language = "zh";
    public static string Get(string key) => key;
}
