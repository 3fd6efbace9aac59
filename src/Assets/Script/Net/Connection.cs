/*
 * Owns one TCP socket to the server. Connect drops any old socket, opens a new one and starts a
 * background thread. That thread splits the byte stream into length-prefixed frames, decodes each
 * one and queues it in msgDist, where the main thread later dispatches it. Send writes one encoded
 * protocol behind a 4-byte little-endian length. Both threads write status.
 */
using System;
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// 与服务器的TCP连接：每条消息 = int32长度(小端) + 协议字节
/// </summary>
public class Connection
{
    const int BUFFER_SIZE = 1024;
    private Socket socket;
    public ProtocolBytes proto = new ProtocolBytes();   //解码用的协议
    public MsgDistribution msgDist = new MsgDistribution();
    public EnumClass.Status status = EnumClass.Status.None;

    //连接服务器，并开启接收线程
    public bool Connect(string host, int port)
    {
        // Closing first makes a repeat Connect drop the old socket. That socket's receive thread
        // then ends in its catch and leaves status alone, because socket no longer refers to it.
        Close();
        try
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(host, port);
        }
        catch (Exception e)
        {
            Debug.Log("连接失败:" + e.Message);
            return false;
        }
        Socket s = socket;
        Thread thread = new Thread(() => Receive(s));
        thread.IsBackground = true;
        thread.Start();
        status = EnumClass.Status.CONNECTED;
        Debug.Log("连接成功 " + host + ":" + port);
        return true;
    }

    public void Close()
    {
        if (socket != null)
            socket.Close();
        socket = null;
        status = EnumClass.Status.None;
    }

    //接收线程：按长度前缀切分消息，放入消息队列
    void Receive(Socket s)
    {
        // The buffer grows only when full: a 3000-byte frame doubles it from 1024 to 2048 and then
        // to 4096 before the frame fits.
        byte[] buff = new byte[BUFFER_SIZE];
        int count = 0;
        try
        {
            while (true)
            {
                if (count == buff.Length)
                    Array.Resize(ref buff, buff.Length * 2);
                int n = s.Receive(buff, count, buff.Length - count, SocketFlags.None);
                if (n <= 0)
                    break;
                count += n;
                int start = 0;
                // Example: count 10 holds a 4-byte header with length 3, its 3 bytes, and 3 bytes
                // of the next header. This decodes one message, ends with start 7 and moves the 3
                // leftover bytes to the front.
                while (count - start >= 4)
                {
                    int len = BinaryPrimitives.ReadInt32LittleEndian(buff.AsSpan(start));
                    if (count - start - 4 < len)
                        break;
                    msgDist.Enqueue(proto.Decode(buff, start + 4, len));
                    start += 4 + len;
                }
                Array.Copy(buff, start, buff, 0, count - start);
                count -= start;
            }
        }
        catch (Exception e)
        {
            Debug.Log("接收失败:" + e.Message);
        }
        if (socket == s)
            status = EnumClass.Status.None;
    }

    //发送协议
    public void Send(ProtocolBytes protocol)
    {
        if (status != EnumClass.Status.CONNECTED)
        {
            Debug.Log("未连接服务器，不能发送 " + protocol.GetName());
            return;
        }
        byte[] b = protocol.Encode();
        byte[] msg = new byte[4 + b.Length];
        BinaryPrimitives.WriteInt32LittleEndian(msg, b.Length);
        Array.Copy(b, 0, msg, 4, b.Length);
        try
        {
            // A failed send is only logged, and status stays CONNECTED.
            socket.Send(msg);
        }
        catch (Exception e)
        {
            Debug.Log("发送失败:" + e.Message);
        }
    }
}
