/*
 * Holds one message body as a byte array that grows field by field, and Encode hands back the
 * array as it stands. The Get methods read at an offset and set end just past the field, so a
 * reader walks the fields in the order they were written, passing each end on as the next start.
 */
using System;
using System.Buffers.Binary;
using System.Text;

/// <summary>
/// 字节流协议：字符串 = int32长度(小端) + UTF-8字节，int32/int64 小端；第一个字段是协议名
/// </summary>
public class ProtocolBytes : ProtocolBase
{
    public byte[] bytes = new byte[0];

    public override ProtocolBase Decode(byte[] readbuff, int start, int length)
    {
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.bytes = new byte[length];
        Array.Copy(readbuff, start, protocol.bytes, 0, length);
        return protocol;
    }

    public override byte[] Encode()
    {
        return bytes;
    }

    public override string GetName()
    {
        int end = 0;
        return GetString(0, ref end);
    }

    void Append(byte[] add)
    {
        byte[] all = new byte[bytes.Length + add.Length];
        Array.Copy(bytes, all, bytes.Length);
        Array.Copy(add, 0, all, bytes.Length, add.Length);
        bytes = all;
    }

    public void AddString(string str)
    {
        byte[] strBytes = Encoding.UTF8.GetBytes(str);
        // The prefix is the UTF-8 byte count, not the character count: "ab" takes 4+2 bytes, and
        // two CJK characters take 4+6.
        AddInt(strBytes.Length);
        Append(strBytes);
    }

    public void AddInt(int num)
    {
        byte[] b = new byte[4];
        BinaryPrimitives.WriteInt32LittleEndian(b, num);
        Append(b);
    }

    public void AddLong(long num)
    {
        byte[] b = new byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(b, num);
        Append(b);
    }

    //读取字符串，end为下一个字段的位置；数据不足时返回""
    public string GetString(int start, ref int end)
    {
        // On short or invalid data, end keeps its old value, which is how a caller tells a failure
        // apart from a real zero-length string.
        if (bytes.Length < start + 4)
            return "";
        int len = BinaryPrimitives.ReadInt32LittleEndian(bytes.AsSpan(start));
        if (len < 0 || bytes.Length < start + 4 + len)
            return "";
        end = start + 4 + len;
        return Encoding.UTF8.GetString(bytes, start + 4, len);
    }

    public int GetInt(int start, ref int end)
    {
        if (bytes.Length < start + 4)
            return 0;
        // Example: after a 3-byte string at offset 0, end is 7, so GetInt(7, ref end) reads bytes
        // 7 to 10 and sets end to 11.
        end = start + 4;
        return BinaryPrimitives.ReadInt32LittleEndian(bytes.AsSpan(start));
    }

    public long GetLong(int start, ref int end)
    {
        if (bytes.Length < start + 8)
            return 0;
        end = start + 8;
        return BinaryPrimitives.ReadInt64LittleEndian(bytes.AsSpan(start));
    }
}
