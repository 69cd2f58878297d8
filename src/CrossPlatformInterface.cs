/*
 * Chooses a CrossPlatform implementation from Unity's Application.platform and exposes it through
 * a lazily created shared wrapper. The static platform property goes through Instance, so the
 * first access builds the wrapper.
 */
using UnityEngine;

public class CrossPlatformInterface
{

    private CrossPlatform mCrossPlatForm;
    public CrossPlatformInterface()
    {
        // Android and iPhone get their own types; Windows editor, Windows player and every other
        // platform use the base CrossPlatform.
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                mCrossPlatForm = new AndroidCrossPlatform();
                break;
            case RuntimePlatform.IPhonePlayer:
                mCrossPlatForm = new IosCrossPlatform();
                break;
            case RuntimePlatform.WindowsEditor:
            case RuntimePlatform.WindowsPlayer:
                mCrossPlatForm = new CrossPlatform();
                break;
            default:
                mCrossPlatForm = new CrossPlatform();
                break;

        }
    }

    private static CrossPlatformInterface instance = null;

    public CrossPlatform CrossPlatFormInstance
    {
        get
        {
            return mCrossPlatForm;
        }
    }

    public static CrossPlatform platform
    {
        get
        {
            return Instance.mCrossPlatForm;
        }
    }

    public static CrossPlatformInterface Instance
    {
        get
        {
            // After the first call, the same wrapper and its chosen implementation are returned.
            if (instance == null)
            {
                instance = new CrossPlatformInterface();
            }
            return instance;
        }
    }

}
