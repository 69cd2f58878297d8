/// <summary>
/// Integer ids for the event kinds that EventBox dispatches and EventUtil registers; each id keys
/// one handler list per GameObject and, on its first registration there, picks the UI or notifier
/// hook that feeds that list.
/// </summary>
public class EEventType
{
    /// <summary>
    /// The ids are mutable static fields rather than const, so they cannot serve as switch case
    /// labels, and EventBox tests them with if/else chains instead.
    /// </summary>
    public static int T_DESTROY = 1;//当对象被销毁时发送。
    public static int T_CLICK = 2;//点击时发送到UI元件对象上,参数为gameObject
    public static int T_ONSELECT = 3;//当游戏对象被选中或被取消选中时发送到UI元件对象上，参数为是否Selected
    public static int T_ONTOGGLECHANGE = 4;//当Toggle(IsChecked)发生变化时发送到UI元件对象上，参数为是否选中
    public static int T_ONSLIDERCHANGE = 5;//当Slider(values)发生变化时发送到UI元件对象上，参数为改变的值


    public static int T_ONITWEEN_COMPLETE = 10;//当tween对象开始播放取得结果时发送，参数为results,对象本身
    public static int T_ONITWEEN_UPDATE = 11;//当tween对象开始播放更新时发送，传递对象本身
    /// <summary>
    /// Declared out of numeric order; ids only need to be distinct, since they are used as
    /// dictionary keys.
    /// </summary>
    public static int T_ONSCROLL_END = 301;//scrollview滑动完毕触发，传递当前ScrollView
    public static int T_ONITWEEN_PATH_TURN = 12;
    /// <summary>
    /// Raised by EventBox.OnTweenFinish; EventUtil's plain, position and scale tween helpers all
    /// register under this one id.
    /// </summary>
    public static int T_ONTWEEN = 20;
    
    public static int T_ONSUBMIT = 100;//当游戏对象的InputField Content改变时发送到UI元件对象上，携带gameObject对象传回
    /// <summary>
    /// 双击按钮
    /// </summary>
    public static int T_DOUBLECLICK = 110;

    public static int T_ONHOVER = 120;//当游戏对象停止或开始被鼠标或蛀牙或其他触摸方式悬停时发送到UI元件对象上，参数为是否悬停hover
    public static int T_ONPRESS = 130;//当游戏对象持续或停止被鼠标按住或手指触摸并保持时发送到UI元件对象上，参数为是否按下isPressed
    public static int T_ONSCROLL = 140;//当游戏对象被鼠标中键或触摸板滑动控制时发送到UI元件对象上，参数为滑动数值delta
    public static int T_ONDRAGSTART = 150;//当鼠标按住或触摸开始拖拽游戏对象时发送到UI元件对象上
    public static int T_ONDRAG = 160;//当鼠标或触摸开始拖拽游戏对象时发送到UI元件对象上，携带拖拽距离参数（vector3）,gameObject对象
    public static int T_ONDRAGOVER = 170;//当鼠标或触摸拖拽游戏对象进入另一个UI元素区域时发送到目标UI元件上,携带gameObject对象
    public static int T_ONDRAGOUT = 180;//当鼠标或触摸拖拽游戏对象离开另一个UI元素区域时发送到目标UI元件上,携带gameObject对象
    public static int T_ONDRAGEND = 190;//当鼠标或触摸拖拽游戏对象结束时发送到UI元件对象上
    public static int T_ONDROP = 200;//当鼠标或触摸拖拽的游戏对象被拖拽到另一个UI元素上松开，并且此UI元素并上添加有该事件处理函数，则发送到此UI元素上,携带gameObject对象

    public static int T_ONKEY = 201;//当UI中添加此事件处理函数的游戏对象持有焦点时按下键盘时发送到此UI元素游戏对象上,携带按键KeyCode
    public static int T_ONTOOLTIP = 202;//当UI中添加此事件处理函数的游戏对象持有焦点时，鼠标悬停时发送到此UI元素游戏对象上，参数为悬停true或者移出false
}
