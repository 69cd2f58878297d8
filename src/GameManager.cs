/*
 * Persistent root component that drives startup and forwards frame callbacks to Lua. Start runs
 * Init, which creates the GUI, keeps this object across scenes, disables screen sleep, sets the
 * frame rate and pushes the first page. Loading then goes through CheckUnpackResouce or
 * OnCheckUpdate, which start the Lua VM before CheckUpdate or ResourceManager take over.
 * OnResourceInited loads the Lua framework and page stack once resources are ready. Update,
 * LateUpdate and FixedUpdate tick the Lua manager when Const.EnableCorountine is set and the VM
 * exists, and OnDestroy closes the hall and room connections.
 */
using UnityEngine;
using DG.Tweening;
[AddComponentMenu("Game/GameManager")]
public class GameManager : MonoBehaviour {

	public LuaScriptMgr uluaMgr;

    public bool   apple_review;

    public bool isRealTurbine;
    public bool isClearFlist;
    public bool isShowLog;

    public Material Materail;
    public bool isRequire = false;

    InstallGame install;

    public CurrentLoadType currLoad;

    public delegate void LoadTip(string container);
    public LoadTip loadTip;

    public delegate void UpdateDelegate();
    public UpdateDelegate onUpdate;

    public delegate void GUIDelegate();
    public GUIDelegate onGUI;

    public AudioManager audioMgr ;

    private Transform parent;
    public Transform Parent {
        get {
            // Looked up once, on first use; ioo.guiCamera must have a UIAnchor among its children
            // by then.
            if (parent==null) {
                parent = ioo.guiCamera.GetComponentInChildren<UIAnchor>().transform;
            }
            return parent;
        }
    }

    void Awake() {
        install = SingletonMono<InstallGame>.Instance;
    }

    // Use this for initialization
    void Start () {
        Init();
    }

    public void InitGUI() {
        string _name = "GUI";
        GameObject guiObj = GameObject.Find(_name);
        if (guiObj != null) {
            return;
        }
        GameObject _ui = ioo.LoadPrefab(_name);
        guiObj = Instantiate(_ui) as GameObject;
        // Renaming removes the (Clone) suffix, so the Find at the top recognises the object on a
        // later call and no second copy is made.
        guiObj.name = _name;
    }

    void Init() {
        InitGUI();
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;    // 禁止屏幕自动熄灭       
        Application.targetFrameRate = Const.GameFrameRate;          //Application中可以设置游戏帧率
        //页面栈管理器,【第一个加载的页面】        
        GamePageStackManager.Instance.PageInMainLoadStackpage();
        Materail.shader = Shader.Find("Particles/Additive");
    }

    public void LoadPlatformConfig() {
        SingletonMono<LoadConfig>.Instance.LoadPlatformConfig();
    }

    public void CheckUnpackResouce() {
        // Review builds on platforms other than Android skip unpacking and do the same setup as
        // the review branch of OnCheckUpdate.
        if (Const.isReview && Application.platform != RuntimePlatform.Android)
        {
            Const.InitFlistFile();
            Const.GetChildFlists();
            OnStartLuaVM();
            Util.Add<ResourceManager>(gameObject);
        }
        else {
            //加压实际版本资源在这里
            SingletonMono<Unpack>.Instance.CheckUnpackResouce();
        }
    }

    public void OnCheckUpdate() {
        Const.InitFlistFile();
        Const.GetChildFlists();
        // The VM has to run before CheckUpdate.Check, which calls FlistManager.GetVersion through
        // it.
        OnStartLuaVM();
        if (!Const.isReview)
        {
            SingletonMono<CheckUpdate>.Instance.Check();
        }
        else {
            Util.Add<ResourceManager>(gameObject);
        }      
    }

    public void ResourceNoUpdade() {
        ResourceUpdateUtil.gameNoUpdate = true;
        Util.Add<ResourceManager>(gameObject);
    }

    public void ResourceUpdadeSuccess()
    {
        ResourceUpdateUtil.gameNoUpdate = true;
        // Does the same as ResourceNoUpdade, so both outcomes set gameNoUpdate and add
        // ResourceManager.
        Util.Add<ResourceManager>(gameObject);
    }

    public void OnStartLuaVM() {
        // Guarded so repeated calls reuse one VM; game is loaded before FlistManager.
        if (uluaMgr == null)
        {
            uluaMgr = new LuaScriptMgr();
            uluaMgr.Start();
            uluaMgr.DoFile("game");
            uluaMgr.DoFile("UpdateHelp/FlistManager");
        }       
    }

    //核心资源加载完剩余逻辑放这个方法里
    public void OnResourceInited()
    {
        //加载通用界面收zip
        SingletonMono<LoadResouce>.Instance.LoadLocalResouces();
        //游戏的Lua文辑加载
        uluaMgr.DoFile("framework/init");
        //页面栈的管理【take1】      
        uluaMgr.DoFile("framework/pagestack/host/GamePageStackManager");
        //初始化完成
        isRequire = true;
        //页面栈管理器初始化游戏环境      
        GamePageStackManager.Instance.InitGameEnv();
        //页面栈管理器初始化游戏页面栈
        GamePageStackManager.Instance.PageStackManagerInitGameStack();
    }

    public void OnInstallChildGame(string filelist) {
        install.StartRun(filelist);
    }

    public LuaScriptMgr GetLuaScriptMgr() {
        return uluaMgr;
    }
	
    void Update() {
        if (Const.EnableCorountine && uluaMgr!=null)
        {
            uluaMgr.Update();
        }

        if (onUpdate != null)
        {
            onUpdate();
        }
    }

    void LateUpdate() {
        if (Const.EnableCorountine && uluaMgr != null)
        {
            uluaMgr.LateUpate();
        }
    }

    void FixedUpdate() {
        if (Const.EnableCorountine && uluaMgr != null)
        {
            uluaMgr.FixedUpdate();
        }
    }
	
	void OnGUI() {
        if (onGUI != null)
        {
            onGUI();
        }
	}


    void OnDestroy() {
        prinotor.net.HallProtocol.GetInstance().CloseHallConnect();
        prinotor.net.RoomProtocol.GetInstance().CloseRoomConnect();
    }
}
