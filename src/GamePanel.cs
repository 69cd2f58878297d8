/*
 * Wraps a page's panel GameObject. The constructor names the panel and parents it under the game
 * manager's root unless its layer isn't "UI". It then resets scale and position, hides the panel
 * and adds a BaseLua given the page and that independence flag. OnDestory calls the script's Lua
 * OnDestroy, then drops references.
 */
using UnityEngine;

public class GamePanel
{
    public GameObject gameObject;		// 面板
    public GamePage page;	            // 所属的页
    public Transform transform;		    // 转换器
    public BaseLua baseLua;             // Lua脚本

    public GamePanel(GameObject obj,  string name, GamePage page)
    {
        this.gameObject = obj;
        this.page = page;
        this.transform = obj.transform;
        // Renames the GameObject itself, through the name property.
        this.name = name;

        bool isIndependent = (LayerMask.LayerToName(gameObject.layer) != "UI");
        if (!isIndependent)
        {
            transform.parent = ioo.gameManager.Parent;
        }
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
        baseLua = gameObject.AddComponent<BaseLua>();
        baseLua.isIndependent = isIndependent;
        baseLua.Page = page;
    }

    public string name
    {
        get { return gameObject.name; }
        set { gameObject.name = value; }
    }

    public void OnDestory()
    {
        baseLua.CallPanelMedhod("OnDestroy");
        page = null;
        baseLua = null;
        transform = null;
    }
}
