/*
 * Hands messages from the receive thread to the main thread. Enqueue and the dequeue step in
 * Update share a lock on the queue. Listeners are stored per protocol name as multicast delegates
 * and run on whichever thread calls Update, which drains the whole queue on each call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 消息分发：接收线程把消息放进队列，主线程在NetMgr.Update里按协议名交给监听者
/// </summary>
public class MsgDistribution
{
    public delegate void Delegate(ProtocolBase proto);
    private Dictionary<string, Delegate> eventDict = new Dictionary<string, Delegate>();
    private Queue<ProtocolBase> msgQueue = new Queue<ProtocolBase>();

    //接收线程调用
    public void Enqueue(ProtocolBase protocol)
    {
        lock (msgQueue)
            msgQueue.Enqueue(protocol);
    }

    //主线程调用：分发队列中的消息
    public void Update()
    {
        while (true)
        {
            ProtocolBase protocol;
            lock (msgQueue)
            {
                if (msgQueue.Count == 0)
                    return;
                protocol = msgQueue.Dequeue();
            }
            DispatchMsgEvent(protocol);
        }
    }

    public void DispatchMsgEvent(ProtocolBase protocol)
    {
        string name = protocol.GetName();
        Delegate cb;
        if (eventDict.TryGetValue(name, out cb))
            cb(protocol);
        else
            Debug.Log("没有监听的消息，丢弃: " + name);
    }

    public void AddListener(string name, Delegate cb)
    {
        Delegate old;
        eventDict.TryGetValue(name, out old);
        // This works for a new name because old is null and null + cb gives cb. Adding the same
        // delegate twice makes it run twice.
        eventDict[name] = old + cb;
    }

    public void DelListener(string name, Delegate cb)
    {
        Delegate old;
        if (!eventDict.TryGetValue(name, out old))
            return;
        // Removing the last handler leaves null, and the key is then dropped, so later messages
        // with that name are logged and discarded.
        old -= cb;
        if (old == null)
            eventDict.Remove(name);
        else
            eventDict[name] = old;
    }
}
