/// <summary>
/// 协议基类
/// </summary>
public class ProtocolBase
{
    //由收到的字节生成协议
    public virtual ProtocolBase Decode(byte[] readbuff, int start, int length)
    {
        // Ignores its arguments and returns a blank protocol.
        return new ProtocolBase();
    }

    //编码成要发送的字节
    public virtual byte[] Encode()
    {
        // An empty body is still framed by Connection.Send as four bytes holding the length 0.
        return new byte[0];
    }

    //协议名称（第一个字段）
    public virtual string GetName()
    {
        return "";
    }
}
