/// <summary>
/// What the Entrance scene opens when it loads (SceneSwitchManager.ComponentWaitingForOpen).
/// </summary>
public enum ComponentFlage
{
    Empty,
    Noting,
    SelectTask,
    FouthTaskShopGuide,
}
