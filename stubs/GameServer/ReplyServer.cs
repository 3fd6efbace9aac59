// Stands in for the game's server: listens on 127.0.0.1, decodes the client's frames (int32 LE length + message)
// with the project's own ProtocolBytes, and answers from reply lines, with no game logic (see replies.txt for the format).
// Billing is not rebuilt: CSLogic_Alipay gets only SCLogic_IosAlipayResultFail; SCLogic_PayResults / SCLogic_PayYueKa
// are never sent from reply lines (only a test's own Push may send them).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class ReplyServer
{
    // A request as received: its name and its fields as text (ints in decimal).
    public class Request
    {
        public string Name;
        public string[] Fields;
        public override string ToString() { return Name + " " + string.Join(" ", Fields); }
    }

    static readonly string[] Billing = { "SCLogic_PayResults", "SCLogic_PayYueKa" };
    static readonly UTF8Encoding StrictUtf8 = new UTF8Encoding(false, true);
    readonly Dictionary<string, List<string>> replies = new Dictionary<string, List<string>>();
    readonly List<Request> requests = new List<Request>();
    readonly List<NetworkStream> clients = new List<NetworkStream>();
    readonly TcpListener listener;

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    // The requests received so far (a copy).
    public List<Request> Requests { get { lock (requests) return new List<Request>(requests); } }

    public ReplyServer(IEnumerable<string> lines, int port)
    {
        foreach (string raw in lines)
        {
            string line = raw.Trim();
            int arrow = line.IndexOf("=>");
            if (line.Length == 0 || line.StartsWith("#") || arrow < 0)
                continue;
            string name = line.Substring(0, arrow).Trim();
            if (!replies.ContainsKey(name))
                replies[name] = new List<string>();
            replies[name].Add(line.Substring(arrow + 2).Trim());
        }
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public void Start()
    {
        listener.Start();
        Console.WriteLine("server: listening on 127.0.0.1:" + Port);
        new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient c = listener.AcceptTcpClient();
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }   // stopped before the thread first accepted
        }) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
        lock (clients)
            foreach (NetworkStream s in clients.ToArray())
                s.Close();
    }

    // Sends one reply line (e.g. "SCQuit" or "SCLogic_PayResults I:0 I:60 I:0 I:6 I:1") to every connected client.
    public void Push(string replyLine)
    {
        NetworkStream[] all;
        lock (clients)
            all = clients.ToArray();
        foreach (NetworkStream s in all)
            Send(s, replyLine, null);
    }

    void Serve(TcpClient c)
    {
        NetworkStream s = c.GetStream();
        lock (clients)
            clients.Add(s);
        Console.WriteLine("server: client connected");
        try
        {
            Reply(s, Lookup("@connect"), null);
            byte[] head = new byte[4];
            while (ReadAll(s, head))
            {
                byte[] body = new byte[BinaryPrimitives.ReadInt32LittleEndian(head)];
                if (!ReadAll(s, body))
                    break;
                Handle(s, (ProtocolBytes)new ProtocolBytes().Decode(body, 0, body.Length));
            }
        }
        catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
        lock (clients)
            clients.Remove(s);
        c.Close();
        Console.WriteLine("server: client gone");
    }

    static bool ReadAll(NetworkStream s, byte[] buf)
    {
        for (int got = 0; got < buf.Length; )
        {
            int n = s.Read(buf, got, buf.Length - got);
            if (n <= 0)
                return false;
            got += n;
        }
        return true;
    }

    void Handle(NetworkStream s, ProtocolBytes p)
    {
        Request req = Parse(p);
        lock (requests)
            requests.Add(req);
        Console.WriteLine("server: recv " + req);
        if (req.Name == "CSLogic_Alipay")
        {
            Send(s, "SCLogic_IosAlipayResultFail", req);
            return;
        }
        List<string> list = Lookup(req.Name);
        if (list.Count == 0)
            Console.WriteLine("server: no reply for " + req.Name);
        Reply(s, list, req);
    }

    // Sends the reply lines in order, but never a billing success.
    void Reply(NetworkStream s, List<string> list, Request req)
    {
        foreach (string r in list)
        {
            string name = Tokens(r)[0];
            if (Array.IndexOf(Billing, name) >= 0)
                Console.WriteLine("server: not sent (billing is not rebuilt): " + name);
            else
                Send(s, r, req);
        }
    }

    List<string> Lookup(string name)
    {
        List<string> list;
        return replies.TryGetValue(name, out list) ? list : new List<string>();
    }

    // Frames carry no types: a field is read as a string when its int32 prefix fits the rest and the bytes are
    // printable UTF-8, else as an int (so an empty string reads as "0").
    static Request Parse(ProtocolBytes p)
    {
        int start = 0;
        string name = p.GetString(start, ref start);
        List<string> fields = new List<string>();
        while (start + 4 <= p.bytes.Length)
        {
            int peek = start;
            int n = p.GetInt(start, ref peek);
            string text = null;
            if (n > 0 && n <= p.bytes.Length - peek)
            {
                try { text = StrictUtf8.GetString(p.bytes, peek, n); } catch (ArgumentException) { }
                if (text != null && text.IndexOfAny(ControlChars) >= 0)
                    text = null;
            }
            if (text != null)
                fields.Add(p.GetString(start, ref start));
            else
                fields.Add(p.GetInt(start, ref start).ToString());
        }
        return new Request { Name = name, Fields = fields.ToArray() };
    }

    static readonly char[] ControlChars = MakeControlChars();
    static char[] MakeControlChars()
    {
        char[] c = new char[32];
        for (int i = 0; i < 32; i++)
            c[i] = (char)i;
        return c;
    }

    // Builds a reply from its line: NAME then S:text / I:n / L:n / $Sk / $Ik / $Lk (the request's k-th field).
    void Send(NetworkStream s, string line, Request req)
    {
        List<string> t = Tokens(line);
        ProtocolBytes p = new ProtocolBytes();
        p.AddString(t[0]);
        for (int i = 1; i < t.Count; i++)
        {
            string tok = t[i];
            char type = tok[0] == '$' ? tok[1] : tok[0];
            string val = tok[0] == '$' ? req.Fields[int.Parse(tok.Substring(2)) - 1] : tok.Substring(2);
            if (type == 'S')
                p.AddString(val);
            else if (type == 'I')
                p.AddInt(int.Parse(val));
            else if (type == 'L')
                p.AddLong(long.Parse(val));
            else
                throw new FormatException("bad field '" + tok + "' in: " + line);
            t[i] = type + ":" + (type == 'S' && (val == "" || val.Contains(" ")) ? "\"" + val + "\"" : val);
        }
        byte[] b = p.Encode();
        byte[] frame = new byte[4 + b.Length];
        BinaryPrimitives.WriteInt32LittleEndian(frame, b.Length);
        Array.Copy(b, 0, frame, 4, b.Length);
        try
        {
            lock (s)
                s.Write(frame, 0, frame.Length);
            Console.WriteLine("server: send " + string.Join(" ", t));
        }
        catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException) { }
    }

    // Splits on spaces; "..." keeps spaces (the quotes are dropped).
    static List<string> Tokens(string line)
    {
        List<string> t = new List<string>();
        StringBuilder cur = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line)
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(ch) && !quoted)
            {
                if (any) t.Add(cur.ToString());
                cur.Clear();
                any = false;
            }
            else { cur.Append(ch); any = true; }
        }
        if (any) t.Add(cur.ToString());
        return t;
    }
}
