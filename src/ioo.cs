using UnityEngine;

/// <summary>
/// Short ways to the objects the whole game shares.
/// </summary>
public class ioo
{
    private static GameManager _gameManager;
    private static Transform _guiCamera;

    public static GameManager gameManager
    {
        get
        {
            if (_gameManager == null) _gameManager = Object.FindObjectOfType(typeof(GameManager)) as GameManager;
            return _gameManager;
        }
    }

    /// <summary>
    /// The camera of the GUI object that GameManager.InitGUI instantiated; the UIAnchor is below it.
    /// </summary>
    public static Transform guiCamera
    {
        get
        {
            if (_guiCamera == null)
            {
                GameObject gui = GameObject.Find("GUI");
                Camera camera = gui == null ? null : gui.GetComponentInChildren<Camera>();
                if (camera != null) _guiCamera = camera.transform;
            }
            return _guiCamera;
        }
    }

    public static GameObject LoadPrefab(string name)
    {
        return Resources.Load(name, typeof(GameObject)) as GameObject;
    }
}
