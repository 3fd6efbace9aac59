// Stand-in for the WeChat login SDK bridge: only the user id that the login panels hand to it.
public class WechatLogin
{
    public static int UserID;
}
