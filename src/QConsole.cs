/// <summary>
/// A debug console for Lua: its callbacks run each frame through the GameManager's update and GUI hooks.
/// </summary>
public class QConsole
{
    public delegate void OnUpdateCallback();
    public delegate void OnGUICallback();

    public OnUpdateCallback onUpdateCallback;
    public OnGUICallback onGUICallback;

    public QConsole()
    {
        ioo.gameManager.onUpdate += Update;
        ioo.gameManager.onGUI += OnGUI;
    }

    void Update()
    {
        if (onUpdateCallback != null) onUpdateCallback();
    }

    void OnGUI()
    {
        if (onGUICallback != null) onGUICallback();
    }
}
