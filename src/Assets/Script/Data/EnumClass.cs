/*
 * Pairs the connection Status values with a server address that each new instance reads from the
 * environment once, when it is constructed.
 */
using System;

/// <summary>
/// 连接状态与服务器地址
/// </summary>
public class EnumClass
{
    public enum Status
    {
        None,
        CONNECTED,
    }

    //服务器地址：环境变量 GAME_SERVER_IP，未设置时为本机
    public string IpAddress = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_IP"))
        ? "127.0.0.1" : Environment.GetEnvironmentVariable("GAME_SERVER_IP");
}
