/// <summary>
/// 网络管理：Root.Update每帧调用Update
/// </summary>
public static class NetMgr
{
    public static Connection srvConn = new Connection();

    public static void Update()
    {
        // Messages are dispatched only here, so none reach listeners between calls.
        srvConn.msgDist.Update();
    }
}
