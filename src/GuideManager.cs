/*
 * Shows an NGUI tutorial overlay that points at one sprite or collider and waits for a click on
 * it. GetInstance reuses a scene instance or instantiates the GuideComponent prefab under a UIRoot
 * on the same layer. GuideToClick shows the guide panel, moves the pointer and copies the target's
 * size onto ButtonSprite. UnRealButtonClicked then ends the guide, hides the panel and forwards
 * OnClick to the stored receiver. It also sends the event name set by SetCaller to the caller.
 */
using UnityEngine;

public class GuideManager: MonoBehaviour
{

    public static GameObject Prefab = null;
    public delegate void ClickCallBack();


    public enum GuideMode
    {
        None,
        ClickSprite,
    };

    public UISprite arrowPic;

    static GuideManager Instance;


    public GuideMode CurrentGuideMode;
    int MaxDepthInCurrentScene = 1000;


    UIPanel GuidePanel;

    //mask params
    public GameObject MaskSprite;

    //ClickSprite Params
    public GameObject Pointer;
    public UISprite ButtonSprite;


    public static GuideManager GetInstance()
    {
        if (Instance == null)
        {
            // An instance already in the scene is reused before any prefab is loaded.
            Instance = GameObject.FindObjectOfType<GuideManager>();
            if (Instance == null)
            {
                Prefab = Resources.Load("GuideComponent") as GameObject;

                if (Prefab == null)
                {
                    Debug.Log("未能获取新手引导 预设 组件");
                    return null;
                }
                // The prefab is parented only under a UIRoot sharing its layer; with no match,
                // Instance stays null and null is returned after logging.
                int PrefabLayer = Prefab.layer;
                UIRoot[] AllRoots = FindObjectsOfType<UIRoot>();
                foreach (UIRoot TempRoot in AllRoots)
                {
                    if (TempRoot.gameObject.layer == PrefabLayer)
                    {
                        GameObject NewObject = NGUITools.AddChild(TempRoot.gameObject, Prefab);
                        Instance = NewObject.GetComponent<GuideManager>();


                        return Instance;
                    }
                }
                Debug.Log(" 未能获取NGUI根节点 ");
            }
        }
        return Instance;

    }


    /// <summary>
    /// The caller gets EventName through SendMessage when a guide click completes; both stay set
    /// for later guides until replaced.
    /// </summary>
    public void SetCaller(GameObject Caller, string EventName)
    {
        GuideCaller = Caller;
        FinishGuideEventName = EventName;
    }

    GameObject ClickReceiver;
    GameObject GuideCaller;
    string FinishGuideEventName;

    // Use this for initialization
    void Awake()
    {
        // Awake sets the static instance so later GetInstance calls find this object directly.
        Instance = this;
        GuidePanel = GetComponentInChildren<UIPanel>();


        UIPanel[] AllPanel = FindObjectsOfType<UIPanel>();
        foreach (UIPanel TempPanel in AllPanel)
        {
            if (TempPanel.depth > MaxDepthInCurrentScene)
            {
                MaxDepthInCurrentScene = TempPanel.depth;
            }

            
        }
        GuidePanel.depth = 925;
        // The panel starts hidden until a GuideToClick call shows it.
        GuidePanel.gameObject.SetActive(false);
        





    }

    void Start()
    {
    }

    bool BeginGuide(GuideMode Aim)
    {
        if (CurrentGuideMode == GuideMode.None)
        {
            CurrentGuideMode = Aim;
            return true;
        }
        return false;
    }

    public void UnRealButtonClicked()
    {
        // Clicks that arrive while no guide is active fall to default and do nothing.
        switch (CurrentGuideMode)
        {
            case GuideMode.ClickSprite:
                OnSpriteClick();
                break;
            default:
                break;
        }
    }

    void FinishGuide()
    {
        CurrentGuideMode = GuideMode.None;
    }


    //onClickSprite Func
    public void GuideToClick(UISprite sprite, GameObject ClickChecker)
    {

        // The mode is set directly, so a guide already running is replaced rather than refused.
        CurrentGuideMode = GuideMode.ClickSprite;
        GuidePanel.gameObject.SetActive(true);
        Pointer.transform.position = sprite.transform.position;
        ButtonSprite.pivot = sprite.pivot;
        ButtonSprite.width = sprite.width;
        ButtonSprite.height = sprite.height;
        ButtonSprite.transform.position = sprite.transform.position;

        ClickReceiver = ClickChecker;
    }

    public void GuideToClick(BoxCollider collider, GameObject ClickChecker)
    {
        CurrentGuideMode = GuideMode.ClickSprite;
        GuidePanel.gameObject.SetActive(true);
        Pointer.transform.position = collider.transform.position;
        // Collider size is floored to whole units for the sprite; e.g. size x 40.7 gives width 40.
        // This overload leaves the pivot unchanged.
        ButtonSprite.width = Mathf.FloorToInt(collider.size.x);
        ButtonSprite.height = Mathf.FloorToInt(collider.size.y);
        ButtonSprite.transform.position = collider.transform.position;

        ClickReceiver = ClickChecker;
    }

    public void GuideToClick(BoxCollider collider)
    {
        GuideToClick(collider, collider.gameObject);
    }

    void OnSpriteClick()
    {

        // The mode is reset and the panel hidden before any message goes out, so a receiver that
        // starts the next guide in its handler is not undone afterward.
        FinishGuide();
        GuidePanel.gameObject.SetActive(false);
        if (ClickReceiver != null)
        {
            ClickReceiver.SendMessage("OnClick");
        }
        if (GuideCaller != null)
        {
            // The event name must have been set by SetCaller whenever a caller is stored.
            GuideCaller.SendMessage(FinishGuideEventName);
        }

    }
}
