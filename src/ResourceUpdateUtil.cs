/// <summary>
/// The resource update as Lua reaches it: its flags, a way to start it, and progress reports that
/// go on to the message bus under their own names.
/// </summary>
public class ResourceUpdateUtil
{
    public static bool gameNoUpdate;
    public static bool appReviewLoaded;
    public static bool appReview;

    public static void UpdateResource()
    {
        SingletonMono<CheckUpdate>.Instance.Check();
    }

    public static void uncompressDelegate(string name, int count, int currentIndex)
    {
        CSFrameMessager.Notify("uncompressDelegate", name, count, currentIndex);
    }

    public static void updataDelegate(int value)
    {
        CSFrameMessager.Notify("updataDelegate", value);
    }

    public static void updateResourceDelegate(string name, int count, int currentIndex)
    {
        CSFrameMessager.Notify("updateResourceDelegate", name, count, currentIndex);
    }
}
