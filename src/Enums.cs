public enum PageState { Normal, Check, Initing, InitEnd, Destroy }

/// <summary>
/// Lua passes it as an int.
/// </summary>
public enum PageDestoryMode { Not, Before, After }

public enum UnLoadMode { All, Force, Yield }

public enum SceneType { Login, Surface, Dialog }

/// <summary>
/// Lua passes it as an int.
/// </summary>
public enum AssetType { Normal, WINDOW, Atlas }

public enum CurrentLoadType { OnLoadConfig, OnUnpack, OnCheckUpdate, OnLoadResouce }

public enum ParameterType { _Int, _Float, _Color, _Vector }

public enum UIAdapterTarget { Transform, Widget, Panel }

public enum UIAdapterType { All, Height, Widht }

public enum AudioSituation
{
    BackGround, GameEnd, Chi, Gang, Hu, Peng, Buhua, Ting, hall_heping, hall_liaoning, hall_santang,
    hall_wushi, Coin, Gold, Click, Scroll, BackGroung_All
}
