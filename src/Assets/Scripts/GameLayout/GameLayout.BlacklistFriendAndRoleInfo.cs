/*
 * Handles the social and info popups of the game screen's user panel: blacklist requests, the
 * reply to a friend request, showing another room member's player card, and closing or toggling
 * panels. Click handlers read IDs from UI Text, build a ProtocolBytes message and send it through
 * NetMgr.srvConn. BackAddFriend decodes the server's reply and spawns a message box whose Yes
 * button calls DestoyMessage. ShowUserPlayerInformation matches the ID in UserInformation against
 * data.matcRoom.UserInfoList, then against data.RoleInfoList, to fill the RoleInfo panel. Most
 * handlers end by playing the ButtonA effect through the Music component on the "Root" object, if
 * that object exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;
using DG.Tweening;

public partial class GameLayout :PanelBase {

    /// <summary>
    /// 添加黑名单
    /// </summary>
    /// <param name="BlackListID"></param>
    public void AddBlackListClick(Transform BlackListID)
    {
        //防止ID为空
        if (BlackListID != null)
        {
            //将当前发送的对象ID存储
            int OtherID = int.Parse(BlackListID.GetComponent<Text>().text);

            // int.Parse throws if the Text holds anything but an integer. Clicking on your own ID
            // sends nothing, so you cannot blacklist yourself.
            if (OtherID != data.MyUser.ID)
            {
                // Field order is name, own ID, target ID; the server side must read them in this
                // order.
                ProtocolBytes protocol = new ProtocolBytes();
                protocol.AddString("CSLogic_AddBlackList");
                protocol.AddInt(data.MyUser.ID);
                protocol.AddInt(OtherID);
                //向服务器发送消息
                NetMgr.srvConn.Send(protocol);
            }

        }

        //点击音效
        var obj = GameObject.Find("Root");
        // The click sound plays whether or not a request was sent.
        if (obj != null)
        {
            var music = obj.GetComponent<Music>();
            music.PlayEffectMusic((int)SoundType.ButtonA);
        }
    }
    /// <summary>
    /// 添加好友返回
    /// </summary>
    /// <param name="protoBase"></param>
    public void BackAddFriend(ProtocolBase protoBase)
    {
        // start is passed by ref, so each Get call moves it past the field it read. The reads must
        // follow the sender's field order: name, then ID, then result code.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string protoName = protocol.GetString(start, ref start);
        int ID = protocol.GetInt(start, ref start);
        int IDs = protocol.GetInt(start, ref start);

        // Each reply makes a new instance of the "other/Message" prefab under Main. It stays until
        // its Yes button destroys it.
        var obj_ = Resources.Load<GameObject>("other/Message");
        var ShopMessage = Instantiate<GameObject>(obj_);
        ShopMessage.transform.SetParent(Main, false);
        ShopMessage.transform.Find("Message/Title").GetComponent<Text>().text = "消  息";
        // Result code 1 means the request was sent, -1 that one is already pending, -2 that the
        // users are already friends. Any other code leaves the prefab's default body text.
        if (IDs == 1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "好友申请已发送，等待对方同意！";

        }
        if (IDs == -1)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已发送申请，请勿重复发送。";

        }
        else if (IDs == -2)
        {
            ShopMessage.transform.Find("Message/Body/Text").GetComponent<Text>().text = "已是好友，请勿重复添加！";
        }
        // Clearing listeners before adding one keeps the Yes button bound to exactly this
        // instance.
        var button = ShopMessage.transform.Find("Message/Yes").GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(() => { DestoyMessage(ShopMessage); });
        //否按钮
        var No = ShopMessage.transform.Find("Message/No").GetComponent<Button>();
        No.onClick.RemoveAllListeners();
        // The No button is cleared and disabled, so Yes is the only way to close this box.
        No.interactable = false;

    }
    /// <summary>
    /// 消息框关闭按钮
    /// </summary>
    /// <param name="obj"></param>
    public void DestoyMessage(GameObject obj)
    {
        // Destroy takes effect at the end of the frame, so the sound below still plays in the same
        // call.
        Destroy(obj);
        //点击音效
        var objs = GameObject.Find("Root");
        if (objs != null)
        {
            var music = objs.GetComponent<Music>();
            music.PlayEffectMusic((int)SoundType.ButtonA);
        }
    }
    /// <summary>
    /// 查看用户球员的信息
    /// </summary>
    public void ShowUserPlayerInformation()
    {
        // The target user is the one whose ID is currently shown in the UserInformation panel. The
        // text must be an integer or int.Parse throws.
        int OtherUserID = int.Parse(UserInformation.Find("ID").GetComponent<Text>().text);
        int RoleID=0;//其他用户拥有卡的编号
        // Assumes UserInfoList has at least six entries. If several entries match, the last one
        // wins. With no match RoleID stays 0, and the panel is only updated if some role has
        // roleId 0.
        for (int i = 0; i < 6; i++)
        {
            if (data.matcRoom.UserInfoList[i].ID == OtherUserID)
            {
                RoleID = data.matcRoom.UserInfoList[i].RoleID;
            }
        }

        //加载其他用户点击信息板块
        var roleinfo = Main.Find("UserInformation/RoleInfo");
     

        // The null check on roleinfo inside the loop means a missing RoleInfo panel just skips the
        // update.
        foreach (var item in data.RoleInfoList)
        {
            if (RoleID == item.roleId && roleinfo != null)
            {
                 // A matching role with isInfo other than 1 hides the panel instead of showing it.
                 if (item.isInfo==1)
                {
                    roleinfo.gameObject.SetActive(true);
                    //关闭按钮
                    var close_ = roleinfo.Find("Close").GetComponent<Button>();
                    // Both Close and the background Mask are rebound on every show, so each click
                    // closes the panel once, with no stacked listeners.
                    close_.onClick.RemoveAllListeners();
                    close_.onClick.AddListener(() => { InformationClose(roleinfo); });
                    //关闭按钮
                    var close__ = roleinfo.Find("Mask").GetComponent<Button>();
                    close__.onClick.RemoveAllListeners();
                    close__.onClick.AddListener(() => { InformationClose(roleinfo); });

                    //加载背景图片
                    roleinfo.Find("Image/UserImg").GetComponent<Image>().sprite = RoleCardImg[item.roleId - 1];
                    //加载滑动条及其数据
                    //进攻
                    roleinfo.Find("Attribute/Information/jg").GetComponent<Slider>().value = item.roleAttack;
                    // Each slider and its label show the same stat; the slider's own min and max
                    // limit the bar, while the label shows the raw number.
                    roleinfo.Find("Attribute/Information/jg").Find("Text").GetComponent<Text>().text = item.roleAttack.ToString();
                    //防守
                    roleinfo.Find("Attribute/Information/fs").GetComponent<Slider>().value = item.roleDefense;
                    roleinfo.Find("Attribute/Information/fs").Find("Text").GetComponent<Text>().text = item.roleDefense.ToString();
                    //两分球
                    roleinfo.Find("Attribute/Information/lfq").GetComponent<Slider>().value = item.roleTwoPointBall;
                    roleinfo.Find("Attribute/Information/lfq").Find("Text").GetComponent<Text>().text = item.roleTwoPointBall.ToString();
                    //三分球
                    roleinfo.Find("Attribute/Information/sfq").GetComponent<Slider>().value = item.roleThreePointBall;
                    roleinfo.Find("Attribute/Information/sfq").Find("Text").GetComponent<Text>().text = item.roleThreePointBall.ToString();
                    //身高
                    roleinfo.Find("Attribute/Information/sg").GetComponent<Slider>().value = item.roleHeight;
                    roleinfo.Find("Attribute/Information/sg").Find("Text").GetComponent<Text>().text = item.roleHeight.ToString();


                    //基本信息
                    //编号
                    roleinfo.Find("Attribute/BaseInfo/ID/Text").GetComponent<Text>().text = item.roleNumber.ToString();
                    //名字
                    roleinfo.Find("Attribute/BaseInfo/Name/Text").GetComponent<Text>().text = item.roleName;
                    //称呼
                    roleinfo.Find("Attribute/BaseInfo/Name_/Text").GetComponent<Text>().text = item.roleEpithet;
                    //位置
                    roleinfo.Find("Attribute/BaseInfo/Postion/Text").GetComponent<Text>().text = item.rolePosition;
                    //球风
                    roleinfo.Find("Attribute/BaseInfo/Style/Text").GetComponent<Text>().text = item.roleStyle;

                    //简介
                    roleinfo.Find("Attribute/Scroll View/Viewport/Content/Info").GetComponent<Text>().text = item.roleProfiles;

                    //加载技能
                    string str = string.Empty;
                    // Builds "name:intro " for each skill. For example, two skills A/x and B/y
                    // give "A:x B:y ".
                    for (int j = 0; j < item.SkillList.Count; j++)
                    {
                        str = str + item.SkillList[j].SkillsName + ":";
                        str = str + item.SkillList[j].SkillsIntroduce + " ";
                    }
                    //防止卡牌没有技能
                    if (str.Length == 0)
                    {
                        // With no skills (or empty name and intro strings), both skill fields read
                        // "技能：无" and the extra notes are not shown.
                        roleinfo.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = "技能：无";
                        roleinfo.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = "技能：无";
                    }
                    else
                    {
                        roleinfo.Find("Attribute/Scroll View/Viewport/Content/Skill").GetComponent<Text>().text = str;
                        roleinfo.Find("Attribute/Scroll View/Viewport/Content/Skillsup").GetComponent<Text>().text = item.supplementaryInstructions; ;
                    }

                    //技能信息插入完毕

                    //获取方式
                    roleinfo.Find("GetMethod/Text").GetComponent<Text>().text = item.acquisitionMode;
                }
                else
                {
                    // This panel is shared by every role, so it must be hidden when the role has
                    // no info; otherwise the previous role's data would stay visible.
                    roleinfo.gameObject.SetActive(false);
                }
                
               
            }
        }
    }

    /// <summary>
    /// 球员信息关闭监听
    /// </summary>
    /// <param name="InformationPlanel"></param>
    public void InformationClose(Transform InformationPlanel)
    {
        // Hides the panel without clearing its contents; the next show overwrites them.
        InformationPlanel.gameObject.SetActive(false);
        //点击音效
        var obj = GameObject.Find("Root");
        if (obj != null)
        {
            var music = obj.GetComponent<Music>();
            music.PlayEffectMusic((int)SoundType.ButtonA);
        }
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void CloseClick_Message()
    {
        // Unlike the other close handlers, this one plays no click sound.
        UserInformation.gameObject.SetActive(false);
    }
    /// <summary>
    /// 技能按钮
    /// </summary>
    public void Skill_Click()
    {
        // Toggles the skill panel based on its current IsActive state, so each click flips it
        // between shown and hidden.
        if (SkillClick.IsActive())
        {
            SkillClick.gameObject.SetActive(false);
        }
        else
        {
            SkillClick.gameObject.SetActive(true);
        }

        //点击音效
        var obj = GameObject.Find("Root");
        if (obj != null)
        {
            var music = obj.GetComponent<Music>();
            music.PlayEffectMusic((int)SoundType.ButtonA);
        }
    }

}
