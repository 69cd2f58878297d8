// Stand-in for the game's update service and download host, on loopback.
public static class UpdateService
{
    public static void Start(int port, string folder)
    {
    }
}
