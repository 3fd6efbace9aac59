using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A game as a user runs it: the server stand-in on a free loopback port with the shipped reply file (a test's own
// lines replace the shipped lines of the same request), the boot scene as the player makes it, and the frame loop.
public sealed class Game : IDisposable
{
    public readonly ReplyServer Server;
    public const string Layer = "Canvas/Layer1/";

    public Game(params string[] replies)
    {
        // Each game starts from a reset engine and its own prefs file, so values one test saves,
        // such as the QQ ids, never reach the next.
        Engine.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        NetMgr.srvConn = new Connection();
        // Port 0 lets the system pick a free port; Server.Port gives the one taken, which the
        // test's connection uses below.
        Server = new ReplyServer(Replies(replies), 0);
        Server.Start();
        Boot.MakeScene();
        Engine.Step();  // Root.Start: its connection to 10010 finds no server here; the test's own connection follows
        Assert.True(NetMgr.srvConn.Connect("127.0.0.1", Server.Port));
    }

    static IEnumerable<string> Replies(string[] own)
    {
        string dir = AppContext.BaseDirectory;
        // Walks up from the build output to the folder holding GameClient.sln; if no folder up to
        // the root has it, dir turns null and Path.Combine throws.
        while (!File.Exists(Path.Combine(dir, "GameClient.sln")))
            dir = Path.GetDirectoryName(dir);
        // A test's line drops every shipped line of the same request, e.g. "CSLogin_Login =>
        // SCLogin_Login I:-1" replaces the shipped CSLogin_Login reply; the test's lines go last.
        HashSet<string> names = new HashSet<string>(own.Select(Request));
        return File.ReadAllLines(Path.Combine(dir, "stubs/GameServer/replies.txt")).Where(l => !names.Contains(Request(l))).Concat(own);
    }

    /// <summary>
    /// The text before the first "=&gt;", trimmed: "CSLogin_Login =&gt; SCLogin_Login I:-1" gives
    /// "CSLogin_Login".
    /// </summary>
    static string Request(string line) { return line.Split("=>")[0].Trim(); }

    // Steps frames (and lets the network answer) until the condition holds; false after 10 s of real time.
    public bool WaitFor(Func<bool> condition)
    {
        // Wall-clock time, so a slow frame loop still ends the wait after 10 s.
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            // The short sleep leaves the server's thread time to answer between frames.
            Thread.Sleep(2);
            Engine.Step();
        }
        return true;
    }

    public void Frames(float seconds) { Engine.Run(seconds); }

    // PATH as the player takes it (a part NAME[n]: the n-th active sibling of that name).
    public GameObject Find(string path) { return Player.Find(path); }

    public bool Has(string path) { return Player.Find(path) != null; }

    public void Click(string path)
    {
        GameObject go = Player.Find(path);
        Assert.True(go != null, "no object " + path);
        Engine.Click(go);
        // A click is followed by 0.2 s of frames so its effects show before the next step.
        Engine.Run(0.2f);
    }

    public void Type(string path, string text)
    {
        InputField field = Player.Find(path).GetComponent<InputField>();
        field.text = text;
        // The value is set and the end-of-edit handlers run at once, with no frame stepped; tests
        // step frames themselves where a button depends on the typed text.
        field.onEndEdit.Invoke(text);
    }

    public string Text(string path) { return Player.Find(path).GetComponent<Text>().text; }

    // Waits until the object exists and shows the text.
    public bool Shows(string path, string text) { return WaitFor(() => Has(path) && Text(path) == text); }

    public List<ReplyServer.Request> Sent(string name) { return Server.Requests.Where(r => r.Name == name).ToList(); }

    // Waits until the server has had the request, and returns it.
    public ReplyServer.Request Received(string name)
    {
        Assert.True(WaitFor(() => Sent(name).Count > 0), name + " was not sent");
        // The latest request of that name, when it was sent more than once.
        return Sent(name).Last();
    }

    // From the start to the phone login's answer: the loading page, Login_Main, Login_Phone with account and password.
    public void PhoneLogin(string account, string password)
    {
        Assert.True(WaitFor(() => Has(Layer + "Login_Main(Clone)")));
        Click(Layer + "Login_Main(Clone)/PhoneLogin");
        Type(Layer + "Login_Phone(Clone)/userIDinPut", account);
        Type(Layer + "Login_Phone(Clone)/passwordinPut", password);
        Click(Layer + "Login_Phone(Clone)/Login");
    }

    // From the start to the lobby, as the shipped reply file's returning player.
    public void EnterLobby()
    {
        PhoneLogin("13800000000", "secret123");
        Assert.True(WaitFor(() => Has(Layer + "SelectServerCanvas(Clone)")));
        Click(Layer + "SelectServerCanvas(Clone)/Main/Enter");
        Assert.True(WaitFor(() => Has(Layer + "MainCanvas(Clone)")));
        Frames(1);
    }

    public void Dispose()
    {
        // The client closes before the server stops.
        NetMgr.srvConn.Close();
        Server.Stop();
    }
}
