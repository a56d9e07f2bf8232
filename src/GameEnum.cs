/// <summary>
/// 协程分类
/// </summary>
public enum EWorkType
{
    UI,
    Assets,
    Net,
}

/// <summary>
/// UI层级 决定面板挂在哪个Canvas下
/// </summary>
public enum EUIType
{
    Normal,
    Pupop,
    Warn,
}

/// <summary>
/// 资源分类
/// </summary>
public enum EAssetType
{
    UI,
    Login,
}

public enum GameState
{
    Normal,
    IdiomGame,
    MoneyRain,
}

public enum AudioType
{
    bg_Audio,
    bgMain_Audio,
    btn_Audio,
    congratulate_Audio,
    rainy_Audio,
    flase_Audio,
    levelUp_Audio,
    merge_Audio,
    right_Audio,
    unLoak_Audio,
}

/// <summary>
/// 新手引导步骤
/// </summary>
public enum Level
{
    one,
    two,
    three,
}

public enum GuideType
{
    Rect,
    Circle,
}
