// The tutorial prefabs that the Game scene adds under its UI root: today's goals, the first-play
// guide pages and the highlight of the new-food walkthrough.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Registers builders only: nothing is built until Resources.Load first asks for one of these
    /// paths, which runs the builder once and caches the result as a template that stays out of the
    /// scene until it is cloned.
    /// </summary>
    static void TutorialPrefabs()
    {
        // Registering a path again replaces its builder and drops any cached template, so the next
        // load rebuilds it.
        Engine.RegisterPrefab("EverydayAimNewGoods", () => Sprite("EverydayAimNewGoods", null, "").gameObject);
        Engine.RegisterPrefab("NewNoodles", () =>
        {
            // Noodle is parented to the returned object, so every clone of NewNoodles carries its
            // own Noodle child.
            GameObject noodle = Sprite("NewNoodles", null, "renwu-xinpin").gameObject;
            Sprite("Noodle", noodle, "");
            return noodle;
        });

        Engine.RegisterPrefab("TaskAimsToday", () =>
        {
            // Engine.Clone points serialized references into the copied hierarchy at the copies,
            // which keeps the fields assigned below aimed at each instance's own children rather
            // than at the template's.
            TaskAimsController aims = Add<TaskAimsController>("TaskAimsToday", null);
            aims.gameObject.layer = 8;
            aims.Panel = Sprite("TaskAimsPanel", aims.gameObject, "renwu-mubiao", false).gameObject;
            aims.TaskIDLabel = Label("TaskIDLabel", aims.Panel);
            aims.NoticeLabel = Label("NoticeLabel", aims.Panel);
            aims.StartWithNewObject = Obj("StartWithNewObject", aims.Panel);
            aims.AimGridWithNew = Add<UIGrid>("AimGridWithNew", aims.StartWithNewObject);
            aims.GoldWithNew = Label("GoldWithNew", aims.AimGridWithNew.gameObject);
            aims.GoodWithNew = Label("GoodWithNew", aims.AimGridWithNew.gameObject);
            aims.BadWithNew = Label("BadWithNew", aims.AimGridWithNew.gameObject);
            aims.NewGoodsGrid = Add<UIGrid>("NewGoodsGrid", aims.StartWithNewObject);
            aims.StartJustAimsObject = Obj("StartJustAimsObject", aims.Panel);
            aims.AimGridJustAims = Add<UIGrid>("AimGridJustAims", aims.StartJustAimsObject);
            aims.GoldJustAims = Label("GoldJustAims", aims.AimGridJustAims.gameObject);
            aims.GoodJustAims = Label("GoodJustAims", aims.AimGridJustAims.gameObject);
            aims.BadJustAim = Label("BadJustAim", aims.AimGridJustAims.gameObject);
            Button("TaskAimsOK", aims.Panel, "queding", aims, "OnClickOK");
            return aims.gameObject;
        });

        Engine.RegisterPrefab("NewPlayerGuide", () =>
        {
            NewPlayerGuideController guide = Add<NewPlayerGuideController>("NewPlayerGuide", null);
            guide.gameObject.layer = 8;
            guide.FirstGuidePanel = Obj("FirstGuidePanel", guide.gameObject);
            Button("GuideMask", guide.FirstGuidePanel, "zhezhao", guide, "OnClickMask");
            // The array has exactly six slots, one per page the loop builds. Names and sprite
            // names count from 1 while the index counts from 0, so Pages[0] is GuidePage1 with
            // sprite yindao1 and Pages[5] is GuidePage6.
            guide.Pages = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                guide.Pages[i] = Sprite("GuidePage" + (i + 1), guide.FirstGuidePanel, "yindao" + (i + 1), false).gameObject;
                Button("GuideNext" + (i + 1), guide.Pages[i], "jixu", guide, "OnClicked");
            }
            // The book page is built outside the loop, so it is not one of the six entries in
            // Pages.
            guide.ClickBookPagePages = Sprite("ClickBookPage", guide.FirstGuidePanel, "yindao-caipu", false).gameObject;
            Button("ClickBookBtn", guide.ClickBookPagePages, "caipu", guide, "OnClicked");
            return guide.gameObject;
        });

        Engine.RegisterPrefab("GuideComponent", () =>
        {
            // The order of the AddComponent calls below does not matter while a template is built:
            // Refresh returns at once for template objects, so no Awake or OnEnable runs until a
            // clone is made.
            GuideManager guide = Add<GuideManager>("GuideComponent", null);
            guide.gameObject.layer = 8;
            GameObject panel = Obj("GuidePanel", guide.gameObject);
            // The UIPanel goes on the GuidePanel child, not on the root. arrowPic is parented to
            // the root, so it sits outside that panel.
            panel.AddComponent<UIPanel>();
            guide.MaskSprite = Sprite("MaskSprite", panel, "zhezhao").gameObject;
            guide.Pointer = Sprite("Pointer", panel, "shouzhi").gameObject;
            guide.ButtonSprite = Sprite("ButtonSprite", panel, "gaoliang");
            guide.ButtonSprite.gameObject.AddComponent<BoxCollider>();
            guide.ButtonSprite.gameObject.AddComponent<GuideButtonClickAction>();
            guide.arrowPic = Sprite("arrowPic", guide.gameObject, "jiantou", false);
            return guide.gameObject;
        });
    }
}
