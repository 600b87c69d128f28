/*
 * Runs three tutorial modes through one click entry point, OnClicked. FirstGuide steps through
 * Pages, then closes and shows the task aims. NewFoodGuid highlights each new material's button in
 * turn, then the mark button, then opens the book guide. ClickBook finishes by writing "End" under
 * FirstGuideShowed. While that key holds any value, neither the first guide nor the book guide
 * opens again. GetInstance reuses a controller in the scene or creates one from the NewPlayerGuide
 * prefab.
 */
using System.Text;
using UnityEngine;

public class NewPlayerGuideController : MonoBehaviour
{

    private GuideMode CurrentGuideMode;
    public GameObject FirstGuidePanel;
    public GameObject[] Pages;

    public GameObject ClickBookPagePages;

    /// <summary>
    /// Starts at 0 and only increases, so the first guide runs once per controller.
    /// </summary>
    private int CurrentPageIndex;

    /// <summary>
    /// 用来标示是第几个按钮要显示
    /// </summary>
    string[] MaterialIDs;

    int GuideNewFoodStep;

    private enum GuideMode
    {
        FirstGuide,
        NewFoodGuid,
        ClickBook,
    }

    public static bool FirstGuide()
    {
        
        NewPlayerGuideController guideController = GetInstance();
        return guideController.ShowFirstGuide();
    }

    public static NewPlayerGuideController GetInstance()
    {
        NewPlayerGuideController guideController = GameObject.FindObjectOfType<NewPlayerGuideController>();
        // With no controller present, the prefab is added under every UIRoot on layer 8 and the
        // last copy is returned; with no such root the result is null.
        if (guideController == null)
        {
            UIRoot[] uiroot = GameObject.FindObjectsOfType<UIRoot>();
            foreach (UIRoot root in uiroot)
            {
                if (root.gameObject.layer == 8)
                {
                    GameObject tempGuideRoot = NGUITools.AddChild(root.gameObject, Resources.Load("NewPlayerGuide") as GameObject);
                    guideController = tempGuideRoot.GetComponent<NewPlayerGuideController>();
                }
            }
        }
        return guideController;
    }

    /// <summary>
    /// 请把button的Clink Notification设置为Send Message OnClicked()
    /// new food guide
    /// </summary>
    /// <param name="ids"></param>
    public static void NewFoodGuide(string[] ids)
    {
        NewPlayerGuideController guideController = GetInstance();
        guideController.ShowNewFoodGuide(ids);
    }

    protected void Awake()
    {
        // Hiding the panel on Awake makes a freshly created prefab start closed until a Show
        // method opens it.
        CloseGuide();
    }

    protected void Start()
    {
    }

    public bool ShowFirstGuide()
    {
        string hasFirstGuide = PlayerPrefs.GetString(StaticDataManager.FirstGuideShowed);

        // PlayerPrefs.GetString returns an empty string for a missing key, so the guide shows only
        // before FinishGuide has saved its marker.
        if (hasFirstGuide == string.Empty)
        {
            Debug.Log("GuideStart");
            CurrentGuideMode = GuideMode.FirstGuide;
            FirstGuidePanel.SetActive(true);
            Pages[CurrentPageIndex].SetActive(true);
            FirstGuidePanel.SetActive(true);
            GameManager.Instance.pauseGame();
            return true;
        }
        else {
            return false;
        }
    }

    public void ShowFirstClickBook()
    {
        string hasFirstGuide = PlayerPrefs.GetString(StaticDataManager.FirstGuideShowed);

        if (hasFirstGuide == string.Empty)
        {
            CurrentGuideMode = GuideMode.ClickBook;
            FirstGuidePanel.SetActive(true);
            ClickBookPagePages.SetActive(true);
            GameManager.Instance.pauseGame();
        }
    }

    public void ShowNewFoodGuide(string[] ids)
    {
        GameManager.Instance.pauseGame();
        CurrentGuideMode = GuideMode.NewFoodGuid;

        MaterialIDs = ids;
        GuideNewFoodStep = 0;
        GameObject go = BurdeningBoxManager.Instance.GetMaterialObjectByID(MaterialIDs[GuideNewFoodStep]);
        //get highlight panel and add guide button
        GuideManager.GetInstance().SetCaller(gameObject,"OnClicked");
        PointToButton(go);
    }

    private void PointToButton(GameObject go)
    {
        BoxCollider boxCollider = go.GetComponent<BoxCollider>();
        GuideManager.GetInstance().GuideToClick(boxCollider);
    }

    private void PointToNextButton()
    {
        // For two material IDs: step 1 highlights the second material, step 2 equals the length
        // and highlights the mark button, and step 3 restores time and tries the book guide. If
        // the marker is already saved, that last step only unpauses.
        GuideNewFoodStep++;
        if (MaterialIDs.Length > GuideNewFoodStep)
        {
            PointToButton(BurdeningBoxManager.Instance.GetMaterialObjectByID(MaterialIDs[GuideNewFoodStep]));
        }
        else if (MaterialIDs.Length == GuideNewFoodStep)
        {
            PointToButton(GameManager.Instance.markButton.gameObject);
        }
        else
        {
            Time.timeScale = 1;
            this.ShowFirstClickBook();
        }
    }

    private void ShowNextPage()
    {
        Pages[CurrentPageIndex].SetActive(false);
        CurrentPageIndex++;
        // After the last page the panel closes and the task aims are shown instead.
        if (CurrentPageIndex < Pages.Length)
        {
            Pages[CurrentPageIndex].SetActive(true);
        }
        else
        {
            CloseGuide();
            TaskAimsController.ShowTaskAims();
        }
    }

    public void OnClicked()
    {
        if (CurrentGuideMode == GuideMode.FirstGuide)
        {
            ShowNextPage();
        }
        else if (CurrentGuideMode == GuideMode.NewFoodGuid)
        {
            PointToNextButton();

        }
        else
        {
            FinishGuide();
        }

    }

    public void OnClickMask()
    {
        // Mask clicks count only on pages 0 and 5. The check reads the first-guide page index even
        // in the other modes.
        if (CurrentPageIndex != 0 && CurrentPageIndex != 5)
        {
            return;
        }
        if (CurrentGuideMode == GuideMode.FirstGuide)
        {
            ShowNextPage();
        }
        else if (CurrentGuideMode == GuideMode.NewFoodGuid)
        {
            PointToNextButton();

        }
        else
        {
            FinishGuide();
        }

    }

    private void FinishGuide()
    {
        //存储客户消息字段，表示客户已经看过新手指引,以后再也不看了
        PlayerPrefs.SetString(StaticDataManager.FirstGuideShowed, "End");
        
        Debug.Log("指引完成~");
        Time.timeScale = 1;
        CloseGuide();
    }

    private void CloseGuide()
    {
        FirstGuidePanel.SetActive(false);
    }

}
