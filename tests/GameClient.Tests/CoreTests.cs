/*
 * Checks the client's core pieces on their own: ProtocolBytes fields written and read back,
 * listener dispatch through msgDist, which runs only on NetMgr.Update, length-prefixed TCP frames
 * against a local TcpListener, PanelMgr opening and closing a panel under Canvas/Layer1, and the
 * settings slider feeding Music's volume. The constructor resets Engine, gives PlayerPrefs a new
 * temp file and replaces NetMgr.srvConn, so each test starts from fresh static state. Message
 * builds the body the tests read back: a name string, then one int.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The project's core: protocol, dispatcher, connection, panel framework, Music.
public class CoreTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this setup runs before every test in the class.
    /// </summary>
    public CoreTests()
    {
        Engine.Reset();
        // A unique file per test keeps saved values, such as BackGroundVal, from leaking from one
        // test into the next.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs");
        // The dispatcher and socket are reached through the static NetMgr.srvConn, so a new
        // Connection drops listeners and queued messages left by earlier tests.
        NetMgr.srvConn = new Connection();
    }

    /// <summary>
    /// The name comes first because the dispatcher matches listeners against it: a message built as
    /// Message("SCA", 1) reaches the "SCA" listener.
    /// </summary>
    static ProtocolBytes Message(string name, int value)
    {
        ProtocolBytes p = new ProtocolBytes();
        p.AddString(name);
        p.AddInt(value);
        return p;
    }

    [Fact]
    public void ProtocolBytesReadsBackItsFieldsInOrder()
    {
        ProtocolBytes p = new ProtocolBytes();
        p.AddString("SCLogic_Test");
        p.AddInt(-7);
        // A multi-byte string checks that the read offset lands exactly on the next field, not
        // just that the text survives.
        p.AddString("小皇帝 灌篮");
        // 1L << 40 has all-zero low 32 bits, so a long cut to an int would read back as 0, not as
        // the value.
        p.AddLong(1L << 40);
        ProtocolBytes q = (ProtocolBytes)new ProtocolBytes().Decode(p.Encode(), 0, p.Encode().Length);
        // start is both the read offset and the ref output, so each Get moves it past its field;
        // after four fields it must equal the encoded length, which proves there are no extra or
        // lost bytes.
        int start = 0;
        Assert.Equal("SCLogic_Test", q.GetString(start, ref start));
        Assert.Equal(-7, q.GetInt(start, ref start));
        Assert.Equal("小皇帝 灌篮", q.GetString(start, ref start));
        Assert.Equal(1L << 40, q.GetLong(start, ref start));
        Assert.Equal(p.Encode().Length, start);
    }

    [Fact]
    public void DispatcherHandsMessagesToTheirListenersOnNetMgrUpdateOnly()
    {
        List<string> got = new List<string>();
        MsgDistribution.Delegate onA = proto => got.Add("A" + proto.GetName());
        NetMgr.srvConn.msgDist.AddListener("SCA", onA);
        NetMgr.srvConn.msgDist.AddListener("SCB", proto => got.Add("B"));
        // Enqueue only queues the message, as the empty check shows: delivery waits for
        // NetMgr.Update.
        NetMgr.srvConn.msgDist.Enqueue(Message("SCA", 1));
        Assert.Empty(got);
        NetMgr.Update();
        Assert.Equal(new[] { "ASCA" }, got);
        // DelListener is given the same delegate instance that was added, which is why onA is kept
        // in a variable.
        NetMgr.srvConn.msgDist.DelListener("SCA", onA);
        NetMgr.srvConn.msgDist.Enqueue(Message("SCA", 2));
        NetMgr.srvConn.msgDist.Enqueue(Message("SCB", 3));
        NetMgr.Update();
        // The second SCA message now has no listener and adds nothing, while SCB still runs, so
        // only "B" is appended.
        Assert.Equal(new[] { "ASCA", "B" }, got);
    }

    [Fact]
    public void ConnectionSendsAndReceivesFramedMessages()
    {
        // Port 0 lets the OS pick a free port, which is then read back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        List<int> got = new List<int>();
        // The listener skips the name string and records the int, so got keeps the values in
        // delivery order.
        NetMgr.srvConn.msgDist.AddListener("SCNum", proto => { int s = 0; ((ProtocolBytes)proto).GetString(s, ref s); got.Add(((ProtocolBytes)proto).GetInt(s, ref s)); });

        Assert.True(NetMgr.srvConn.Connect("127.0.0.1", port));
        Assert.Equal(EnumClass.Status.CONNECTED, NetMgr.srvConn.status);
        using (Socket server = listener.AcceptSocket())
        {
            NetMgr.srvConn.Send(Message("CSNum", 42));
            // Each frame on the wire is a 4-byte length from BitConverter, in host byte order,
            // followed by the body, so head gives the body's size.
            byte[] head = new byte[4];
            Assert.Equal(4, server.Receive(head));
            byte[] body = new byte[System.BitConverter.ToInt32(head, 0)];
            server.Receive(body);
            ProtocolBytes sent = (ProtocolBytes)new ProtocolBytes().Decode(body, 0, body.Length);
            int start = 0;
            Assert.Equal("CSNum", sent.GetString(start, ref start));
            Assert.Equal(42, sent.GetInt(start, ref start));

            // Three frames for 1, 2 and 3 are built back to back in the same length-prefixed
            // layout the client sends.
            List<byte> wire = new List<byte>();
            foreach (int n in new[] { 1, 2, 3 })
            {
                byte[] b = Message("SCNum", n).Encode();
                wire.AddRange(System.BitConverter.GetBytes(b.Length));
                wire.AddRange(b);
            }
            byte[] all = wire.ToArray();
            server.Send(all, 0, 7, SocketFlags.None);            // a frame cut inside its body
            // The pause makes the first 7 bytes (the 4-byte prefix plus 3 body bytes) likely to
            // arrive as a read of their own, so the client has to keep the partial frame until the
            // rest comes.
            Thread.Sleep(100);
            server.Send(all, 7, all.Length - 7, SocketFlags.None); // its rest and two whole frames in one read
            // Polls for up to 100 × 20 ms, about 2 s, and calls NetMgr.Update so received frames
            // are dispatched; it stops as soon as all three have arrived.
            for (int i = 0; i < 100 && got.Count < 3; i++) { Thread.Sleep(20); NetMgr.Update(); }
        }
        // 1, 2, 3 in order shows the split frame was joined and the two whole frames in one read
        // were separated.
        Assert.Equal(new[] { 1, 2, 3 }, got);
        listener.Stop();
        NetMgr.srvConn.Close();
    }

    [Fact]
    public void PanelMgrOpensAPanelUnderLayer1AndCloseRemovesIt()
    {
        Boot.MakeScene();
        Data data = new Data();
        // The assertions show what OpenPanel does: it adds the panel component to the Canvas
        // object itself, clones the skin under Layer1 with Unity's "(Clone)" suffix, and keeps the
        // passed data as args[0].
        PanelMgr.instance.OpenPanel<SettingsFromCanvas>("", data);
        GameObject canvas = GameObject.Find("Canvas");
        SettingsFromCanvas panel = canvas.GetComponent<SettingsFromCanvas>();
        Assert.NotNull(panel);
        Assert.Same(data, panel.args[0]);
        GameObject skin = GameObject.Find("Canvas/Layer1/SettingsFromCanvas(Clone)");
        Assert.Same(skin, panel.skin);
        PanelMgr.instance.OpenPanel<SettingsFromCanvas>("", data);
        // A second OpenPanel of a panel that is already open leaves one skin under Layer1.
        Assert.Equal(1, GameObject.Find("Canvas/Layer1").transform.childCount);

        Engine.Click(skin.transform.Find("Close").gameObject);  // listener added by OnShowing
        // Unity applies Destroy at the end of the frame, so one frame is stepped before checking.
        Engine.Step();
        // Destroyed Unity objects compare equal to null only through Unity's == overload, hence ==
        // null rather than Assert.Null.
        Assert.True(GameObject.Find("Canvas/Layer1/SettingsFromCanvas(Clone)") == null);
        Assert.True(canvas.GetComponent<SettingsFromCanvas>() == null);
    }

    [Fact]
    public void SettingsVolumeIsWhatMusicThenPlaysWith()
    {
        Boot.MakeScene();
        Music music = GameObject.Find("Root").GetComponent<Music>();
        PanelMgr.instance.OpenPanel<SettingsFromCanvas>("", new Data());
        Slider background = GameObject.Find("Canvas/Layer1/SettingsFromCanvas(Clone)").transform.Find("Sound/Music").GetComponent<Slider>();
        // 0.5 is the slider's value when no BackGroundVal has been saved, which holds because
        // PlayerPrefs points at a new file.
        Assert.Equal(0.5f, background.value);
        // Setting the value fires the slider's change handler; the later checks show it both saves
        // BackGroundVal and sets the volume PlayBackGroundMusic then uses.
        background.value = 0.2f;
        music.PlayBackGroundMusic(0);
        AudioSource source = music.BackGroundObj.GetComponent<AudioSource>();
        Assert.Equal(0.2f, source.volume);
        Assert.True(source.isPlaying);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("BackGroundVal"));
    }
}
