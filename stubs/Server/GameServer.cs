// Stand-in for the game's hall and room servers, on loopback.
public static class GameServer
{
    public static void Start(int port)
    {
    }
}
