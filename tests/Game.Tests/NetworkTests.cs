/*
 * Tests the client's hall and room networking against a game server on loopback, driving it from
 * Lua as the game does and reading results back from captured console output. Each test resets the
 * engine, sends the console into a buffer and sets the player up on a fresh temporary persistent
 * folder. Network work finishes on other threads, so the helpers step engine frames and sleep
 * briefly until an expected line shows up. One test calls NetSocket's Cut directly to check how
 * packets are split out of received bytes.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using prinotor.net;
using UnityEngine;
using Xunit;

/// <summary>
/// Hall and room connections: Lua through GameCenter and the protocols, NetSocket, the hand-off to
/// the main thread (Loom), against the game server stand-in on loopback.
/// </summary>
[Collection("Engine")]
public class NetworkTests : IDisposable
{
    /// <summary>
    /// Every printed line lands here; Until and Count search this buffer, and failed asserts print
    /// it.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public NetworkTests()
    {
        Engine.Reset();
        Console.SetOut(output);
        // A new folder name per instance keeps files from one test out of the next.
        Program.Setup(BootTests.Assets, Path.Combine(Path.GetTempPath(), "network-tests-" + Guid.NewGuid().ToString("N")), "LinuxPlayer", null, null);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        // Undoes the engine state this test changed so the next test in the "Engine" collection
        // starts clean.
        Engine.Reset();
    }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free loopback port; the listener stops at once so a later
        // server, or nothing at all, can use it.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // Boots to the first page, then runs the Lua code in the game's VM.
    void Lua(string code)
    {
        // The boot runs only once per test: later calls see the page line already in the buffer
        // and skip it.
        if (!output.ToString().Contains("LoginPage.EnterPage")) Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"));
        ((LuaInterface.LuaFunction)ioo.gameManager.uluaMgr.CallLuaFunction("load", code)[0]).Call();
    }

    // Runs frames until the output holds the line 'times' times, for at most 10 s of real time.
    bool Until(string line, int times = 1)
    {
        var clock = Stopwatch.StartNew();
        // Real time bounds the wait, not frames, because the socket threads run on their own
        // clock; each Step lets queued main-thread work run.
        while (Count(line) < times && clock.ElapsedMilliseconds < 10000)
        {
            Engine.Step();
            Thread.Sleep(2);
        }
        return Count(line) >= times;
    }

    /// <summary>
    /// Splitting on the line gives one more piece than there are matches, so an empty buffer counts
    /// 0.
    /// </summary>
    int Count(string line) { return output.ToString().Split(line).Length - 1; }

    /// <summary>
    /// Registers four Lua listeners that each print "notice " plus the message name, which Until
    /// then waits for.
    /// </summary>
    const string Listen = @"for _, n in ipairs({'OnHallConnected', 'OnRoomConnected', 'OnHallConectClosed', 'OnRoomConnectClosed'}) do
        CSFrameMessager.RegisterLuaMessageListener(n, function() print('notice ' .. n) end) end ";

    [Fact]
    public void HallAndRoomPacketsComeBackToProxyManagerAndStoppingTheServerClosesBoth()
    {
        int port = FreePort();
        var game = server::GameServer.Start(port);
        // A send while the connection opens is dropped, not thrown into Lua.
        Lua(Listen + $@"GameCenter.GetInstance():connectHallServer('127.0.0.1', {port}, false)
            prinotor.net.RoomProtocol.GetInstance():ConnectToRoom('127.0.0.1', {port})
            prinotor.net.RoomProtocol.GetInstance():sendMessageToRoom(9, 'early')");
        // Both connections must report success before any send below is meaningful.
        Assert.True(Until("notice OnHallConnected") && Until("notice OnRoomConnected"), output.ToString());
        Lua(@"local gc = GameCenter.GetInstance()
            gc:sendMessageToHall(1, 2, 'hall')
            gc:sendMessageToHall(5, 'hall!!', 4)
            prinotor.net.HallProtocol.GetInstance():sendMessageToHall(70000, '\0\255')
            gc:sendMessageToRoom(3, 4, 'room', 4)
            prinotor.net.RoomProtocol.GetInstance():sendMessageToRoom(9, 'r')");
        // Each expected line has a leading 0 for hall sends and 1 for room sends, then the command
        // values and the payload as hex.
        foreach (string packet in new[] { "0 1 2 68616c6c", "0 70000 00ff", "1 3 4 726f6f6d", "1 9 72" })
            Assert.True(Until("ProxyManager.OnReceiveSocketRawData " + packet), output.ToString());
        // A hall send with a length sends that many bytes of the buffer.
        Assert.True(Until("ProxyManager.OnReceiveSocketRawData 0 5 "), output.ToString());
        // This payload is the same as the one expected for the four-character 'hall' send, so the
        // length 4 cuts off the last two of the six characters in 'hall!!'.
        Assert.Contains("ProxyManager.OnReceiveSocketRawData 0 5 68616c6c", output.ToString().Split('\n').Select(l => l.Trim()));
        // NetworkDetecting pings the room host, again 8 s later.
        Assert.True(Until("Ping  IP :127.0.0.1"));
        // Moving the engine clock past 8 s makes the second ping due without waiting that long in
        // real time.
        Engine.AddTime(8.1f);
        Assert.True(Until("Ping  IP :127.0.0.1", 2));

        // Shutting the server down must lead to the close notice on each of the two connections.
        game.Stop();
        Assert.True(Until("notice OnHallConectClosed") && Until("notice OnRoomConnectClosed"), output.ToString());
    }

    [Fact]
    public void LoomRunsEachQueuedActionOnceWhenAnotherThrows()
    {
        int ran = 0;
        Loom.QueueOnMainThread(() => throw new InvalidOperationException("listener error"));
        Loom.QueueOnMainThread(() => ran++);
        for (int i = 0; i < 3; i++) Engine.Step();
        // Three steps with ran still 1 show that the second action runs even though the first
        // throws, and that it does not run again on later frames.
        Assert.Equal(1, ran);
    }

    [Fact]
    public void APortWithNothingListeningGivesTheClosedNotices()
    {
        int port = FreePort();
        Lua(Listen + $@"GameCenter.GetInstance():connectHallServer('127.0.0.1', {port}, false)
            prinotor.net.RoomProtocol.GetInstance():ConnectToRoom('127.0.0.1', {port})");
        Assert.True(Until("notice OnHallConectClosed") && Until("notice OnRoomConnectClosed"), output.ToString());
        // Neither close notice contains "Connected" ("Conect" and "ConnectClosed"), so this
        // catches only a wrongly reported success.
        Assert.DoesNotContain("Connected", output.ToString());
    }

    /// <summary>
    /// Records each message that the socket hands on as text and reports it as handled; the other
    /// callbacks are left empty.
    /// </summary>
    class Recorder : ISocketLisitner
    {
        public readonly List<string> got = new List<string>();
        public void OnSocketConnectSuccess(NetSocket socket) { }
        public void OnSocketDisConnect(NetSocket socket) { }
        public void OnSocketConnectTimout(NetSocket socket) { }
        public void recvLastHeartDate(NetSocket socket) { }
        public bool didReceiveMessage(NetSocket socket, int mainCmd, int subCmd, byte[] bytes, int len) { got.Add(mainCmd + " " + subCmd + " " + Convert.ToHexString(bytes)); return true; }
        public bool didReceiveMessage(NetSocket socket, uint cmd, byte[] bytes, int len) { got.Add(cmd + " " + Convert.ToHexString(bytes)); return true; }
    }

    [Fact]
    public void TheFramingSplitsTwoPacketsFromOneReadAndJoinsOnePacketFromTwo()
    {
        // Port 0 and no connect: the test pushes bytes straight into Cut.
        var socket = new NetSocket(new ServerInfo("127.0.0.1", 0, false), "Hall");
        var recorder = new Recorder();
        socket.Regiester(recorder);
        byte[] a = { 0, 0, 0, 7, 0, 0, 1, 0, 2, 0xAA, 0xBB }, b = { 0, 0, 0, 6, 1, 0, 1, 0x11, 0x70, 0xCC };
        var pending = new List<byte>(a.Concat(b));
        // Cut takes complete packets from the front of the list, hands them to the listener and
        // removes them, leaving only unfinished bytes.
        socket.Cut(pending);
        Assert.Equal(new[] { "1 2 AABB", "70000 CC" }, recorder.got);
        Assert.Empty(pending);

        // Six bytes are less than a whole packet, so nothing may be handed on yet and the bytes
        // must stay pending.
        pending.AddRange(a.Take(6));
        socket.Cut(pending);
        Assert.Equal(2, recorder.got.Count);
        pending.AddRange(a.Skip(6));
        socket.Cut(pending);
        Assert.Equal("1 2 AABB", recorder.got[2]);
        Assert.Empty(pending);
    }
}
