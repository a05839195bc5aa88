/*
 * Exercises the network layer against a local test server: socket login, requests sent by socket
 * or HTTP and answered into registered parsers, parser replacement, removal and error isolation,
 * and reconnects with the heartbeat. Launch points AppConst at the server's port before booting,
 * and FramesUntil steps frames with short sleeps so background I/O can finish.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;
using Net;
using Xunit;

public class NetworkTests : GameTest
{
    /// <summary>
    /// Uses action id 7; in these tests type 1 travels by socket and type 0 by HTTP.
    /// </summary>
    private class Hello : RequestMsgBase
    {
        public string text = "hi";

        public Hello(int type) : base(7, type)
        {
        }
    }

    // The launch keeps a NetworkMsgManager alive; the stand-in server is on a free port.
    private static NetworkMsgManager Launch()
    {
        int port = GameServer.Start();
        AppConst.SocketPort = port;
        AppConst.HttpUrl = "http://127.0.0.1:" + port + "/";
        NewRun();
        return NetworkMsgManager.Instance;
    }

    private static bool FramesUntil(Func<bool> done, int most = 1000)
    {
        // The condition is checked before each frame and once after the last, so a condition met
        // on the final frame still counts; the default of 1000 frames sleeps about 5 s in all.
        for (int i = 0; i < most && !done(); i++)
        {
            Frames(1);
            Thread.Sleep(5);
        }
        return done();
    }

    [Fact]
    public void LoginConnectsWhenTheServerIsUp()
    {
        NetworkMsgManager net = Launch();
        net.startLogin();
        Assert.True(FramesUntil(() => NetManager.Instance.IsConnected()));

        // Binding to port 0 and then stopping leaves a port with nothing listening, so this login
        // cannot connect within 100 frames.
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        AppConst.SocketPort = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        net.startLogin();
        Assert.False(FramesUntil(() => NetManager.Instance.IsConnected(), 100));
    }

    [Fact]
    public void SocketRequestWaitsForTheConnectionThenReachesItsParser()
    {
        NetworkMsgManager net = Launch();
        ResponseMsgBase got = null;
        net.RegParseFun(msg => got = msg, 7);
        // The socket request is held until SendConnect opens the link; the reply carries id 7 and
        // the request's field as a JSON body.
        net.sendMsg(new Hello(1));
        Frames(4);
        Assert.Null(got);
        NetManager.Instance.SendConnect();
        Assert.True(FramesUntil(() => got != null));
        Assert.Equal(7, got.getActionId());
        Assert.Equal("{\"text\":\"hi\"}", got.m_body);
    }

    [Fact]
    public void HttpRequestReachesItsParser()
    {
        NetworkMsgManager net = Launch();
        ResponseMsgBase got = null;
        net.RegParseFun(msg => got = msg, 7);
        net.sendMsg(new Hello(0));
        Assert.True(FramesUntil(() => got != null));
        Assert.Equal("{\"text\":\"hi\"}", got.m_body);
    }

    [Fact]
    public void ParsersAreReplacedDetachedAndGuarded()
    {
        NetworkMsgManager net = Launch();
        List<string> calls = new List<string>();
        // Registering id 7 again replaces the old parser; the throwing parser for 8 does not stop
        // 7 from running, and only the new parser's call is recorded.
        net.RegParseFun(msg => calls.Add("old"), 7);
        net.RegParseFun(msg => calls.Add("new"), 7);
        net.RegParseFun(msg => { throw new InvalidOperationException(); }, 8);
        net.RegParseFun(msg => calls.Add("110"), 110);
        foreach (int id in new[] { 8, 7, 110 })
        {
            net.recMsg(id, "{}");
        }
        Frames(2);
        Assert.Equal(new[] { "new" }, calls);
        // After DetachParseFun(7), a message for 7 reaches no parser.
        net.DetachParseFun(7);
        net.recMsg(7, "{}");
        Frames(2);
        Assert.Equal(new[] { "new" }, calls);
    }

    [Fact]
    public void ReconnectTimeoutAndHeartbeat()
    {
        NetworkMsgManager net = Launch();
        ResponseMsgBase got = null;
        net.RegParseFun(msg => got = msg, 7);
        // With m_sceneInd 1 the queued request gets no reply even after reconnecting; a second
        // ReConnect followed by ConnectTimeOut still leaves the link up.
        net.m_sceneInd = 1;
        net.sendMsg(new Hello(1));
        net.ReConnect();
        Assert.True(FramesUntil(() => NetManager.Instance.IsConnected()));
        net.ReConnect();
        net.ConnectTimeOut();
        Assert.True(NetManager.Instance.IsConnected());
        Assert.Null(got);
        // The heartbeat ticks every second from 5 s after the launch; the twentieth is at 24 s.
        Wait(23.5f - UnityEngine.Time.time);
        Assert.False(NetManager.Instance.m_isBackLogin);
        Wait(1f);
        // The flag turns on between 23.5 s and 24.5 s, when m_ReconnectTime has counted 20.
        Assert.True(NetManager.Instance.m_isBackLogin);
        Assert.Equal(20, net.m_ReconnectTime);
    }
}
