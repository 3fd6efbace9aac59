/*
 * Shows an animated loading indicator while it fetches the player's profile from the server, then
 * opens either a teaching panel or the main panel. OnShowing loads three frames, starts the
 * Loading animation, registers the SCLogic_GetUserInfo handler and sends CSLogic_GetUserInfo with
 * the user ID. The reply fills Root.data.MyUser field by field. Using the val from Init and the
 * teaching progress, it then starts a coroutine that waits two seconds, opens the next panel and
 * closes this one. The handler is removed in OnClosing.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingCanvas : PanelBase
{
    Transform Main;
    public Image PointImg;
    public List<Sprite> SpriteFrames = new List<Sprite>();

    Data data = new Data();
    /// <summary>
    /// Route selector passed as args[1]. A value of 2 means choose by teaching progress; any other
    /// value goes straight to teaching chapter 1.
    /// </summary>
    private int val;

    public LoadingCanvas()
    {
    }
    /// <summary>
    /// args[0] must be a Data and args[1] a boxed int. data supplies only the user ID for the
    /// request; the reply is written to Root.data.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        skinPath = "LoadindCanvas";
        layer = PanelLayer.Layer1;
        data = (Data)args[0];
        val = (int)args[1];
    }
    public override void OnShowing()
    {
        base.OnShowing();

        Transform skintransform = skin.transform;
        Main = skin.transform;

        AddSprite();
        PointImg = Main.Find("PointImg").GetComponent<Image>();
        // Started by name, so this string must match the coroutine method. AddSprite runs first so
        // SpriteFrames holds three entries when the loop starts.
        StartCoroutine("Loading");
        // The handler is registered before the request is sent, so a fast reply is not missed.
        NetMgr.srvConn.msgDist.AddListener("SCLogic_GetUserInfo", MsgSCLogic_GetUserInfo);
        ProtocolBytes protocol = new ProtocolBytes();
        protocol.AddString("CSLogic_GetUserInfo");
        protocol.AddInt(data.MyUser.ID);
        NetMgr.srvConn.Send(protocol);
        WaitResponController.GetInstance().Hidden();
    }
    public override void OnClosing()
    {
        NetMgr.srvConn.msgDist.DelListener("SCLogic_GetUserInfo", MsgSCLogic_GetUserInfo);
    }

    public override void Update()
    {
    }
    public void AddSprite()
    {
        // Loads Image/LoadingImg/1 to 3. Resources.Load returns null for a missing sprite and that
        // null is still added, so the list always grows by three.
        for (int i = 1; i < 4; i++)
        {
            string ImagePath = string.Format("Image/LoadingImg/{0}", i);
            Sprite Image = Resources.Load<Sprite>(ImagePath);
            this.SpriteFrames.Add(Image);
        }

    }
    public void MsgSCLogic_GetUserInfo(ProtocolBase protoBase)
    {

        // Fields are read in the fixed reply order, each read moving start past its value. Adding,
        // removing or reordering a read shifts every later field.
        int start = 0;
        ProtocolBytes protocol = (ProtocolBytes)protoBase;
        string ProtoName = protocol.GetString(start, ref start);
        Root.data.MyUser.ID = protocol.GetInt(start, ref start);
        Root.data.MyUser.userName = protocol.GetString(start, ref start);                                                       //用户昵称
        Root.data.MyUser.VIPLevel = protocol.GetInt(start, ref start);                                                          //VIP等级
        Root.data.MyUser.Level = protocol.GetInt(start, ref start);                                                              //等级
        Root.data.MyUser.Gold = protocol.GetInt(start, ref start);                                                             //金币
        Root.data.MyUser.Masonry = protocol.GetInt(start, ref start);                                                          //钻石
        Root.data.MyUser.RoleNumber = protocol.GetInt(start, ref start);                        //玩家拥有角色数量
        Root.data.MyUser.CurrentExperience = protocol.GetInt(start, ref start);                //用户当前经验
        Root.data.MyUser.UpGradeExperience = protocol.GetInt(start, ref start);                //距升级表
        Root.data.MyUser.TotalExperience = protocol.GetInt(start, ref start);                //总经验表
        Root.data.MyUser.ArenaScore = protocol.GetInt(start, ref start);                    //竞技场分数
        Root.data.MyUser.Win = protocol.GetInt(start, ref start);                            //竞技场胜利   
        Root.data.MyUser.Flee = protocol.GetInt(start, ref start);                            //逃跑
        Root.data.MyUser.Total = protocol.GetInt(start, ref start);                             //总共  
        Root.data.MyUser.TeachingChapterVal = protocol.GetInt(start, ref start);                 //教学章节
        Root.data.MyUser.UserImg = protocol.GetInt(start, ref start);                            //用户头像  
        // Both values are read only to advance start and are not stored.
        int times = protocol.GetInt(start, ref start);                                    //上次登录时间
        int times1 = protocol.GetInt(start, ref start);                                    //1上次登录时间  
        Root.data.MyUser.IsLock = protocol.GetInt(start, ref start);                            //锁定标志  
        Root.data.MyUser.deblockingTime = protocol.GetString(start, ref start);                            //锁定时间   
        Root.data.MyUser.IsUpDateName = protocol.GetInt(start, ref start);                            //名称修改标记

        Root.data.MyUser.userClassicCount = protocol.GetInt(start, ref start);                           //正常副本总场数
        Root.data.MyUser.userClassicWin = protocol.GetInt(start, ref start);                             //正常副本胜利场数 
        Root.data.MyUser.userArenaCount = protocol.GetInt(start, ref start);                             //竞技场总场数 
        Root.data.MyUser.userArenaWin = protocol.GetInt(start, ref start);                               //竞技场胜利场数 
        Root.data.MyUser.userMasonryCount = protocol.GetInt(start, ref start);                          //钻石副本总场数 
        Root.data.MyUser.userMasonryWin = protocol.GetInt(start, ref start);                             //钻石副本胜利场数 

        Root.data.MyUser.userOwnClassicNumber = protocol.GetInt(start, ref start);                             //已经拥有的普通副本  
        Root.data.MyUser.userOwnEliteNumber = protocol.GetInt(start, ref start);                             //已经拥有的精英副本 
        Root.data.MyUser.userOwnGeniusNumber = protocol.GetInt(start, ref start);                             //已经拥有的天才副本 

        Root.data.MyUser.ClassicNumber = protocol.GetInt(start, ref start);                           //正常副本总场数 
        Root.data.MyUser.ArenaNumber = protocol.GetInt(start, ref start);                             //竞技场总场数 
        Root.data.MyUser.MasonryNumber = protocol.GetInt(start, ref start);                          //钻石副本总场数 

        // Example: with val 2, TeachingChapterVal 2 and Level 20, chapter 3 opens; with Level 10
        // the level check fails and the main panel opens. Values of 4 or higher, and any value not
        // matched below, open the main panel.
        if (val == 2)
        {

            if (Root.data.MyUser.TeachingChapterVal < 4)
            {
                if (Root.data.MyUser.TeachingChapterVal == 0)
                {
                    StartTeacherPlan(1);

                }
                else if (Root.data.MyUser.TeachingChapterVal == 1)
                {
                    StartTeacherPlan(2);

                }
                else if (Root.data.MyUser.TeachingChapterVal == 2 && Root.data.MyUser.Level >= 15)
                {
                    StartTeacherPlan(3);

                }
                else if (Root.data.MyUser.TeachingChapterVal == 3 && Root.data.MyUser.Level >= 25)
                {
                    StartTeacherPlan(4);

                }
                else
                {
                    StartCoroutine("WaitingForMainCanvas");

                }

            }
            else
            {
                StartCoroutine("WaitingForMainCanvas");
            }

        }
        else
        {
            StartCoroutine("WaitingForTeach", 1);
        }

    }


    /// <summary>
    /// Starts the teaching coroutine for the given chapter and plays click effect 0.
    /// </summary>
    public void StartTeacherPlan(int val)
    {

        StartCoroutine("WaitingForTeach", val);
        OnClickMusic();

    }
    public void OnClickMusic()
    {

        GameObject MusicObject = GameObject.Find("Root");
        if (MusicObject != null)
        {
            Music Music = MusicObject.GetComponent<Music>();
            Music.PlayEffectMusic(0);
        }

    }
    IEnumerator WaitingForTeach1()
    {
        yield return new WaitForSeconds(2);
        PanelMgr.instance.OpenPanel<TeachingFromCanvas>("TeachingFromCanvas", Root.data, 1);
        Close();
    }
    IEnumerator WaitingForTeach(int val)
    {
        // Closes this panel, then opens the teaching panel with Root.data and the chapter number.
        yield return new WaitForSeconds(2);
        Close();
        PanelMgr.instance.OpenPanel<TeachingFromCanvas>("TeachingFromCanvas", Root.data, val);
    }
    IEnumerator WaitingForMainCanvas()
    {
        // After two seconds, opens MainCanvas with Root.data and 3, then closes this panel.
        yield return new WaitForSeconds(2);
        PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 3);
        Close();
    }
    IEnumerator Loading()
    {
        // Shows frames 0, 1 and 2 for 0.5 s each, then hides the image for 0.5 s. Setting i to -1
        // makes the loop increment return it to 0, so this two-second cycle repeats until the
        // coroutine is stopped. Because the reset happens at index 2, only the first three frames
        // are ever shown.
        for (int i = 0; i < SpriteFrames.Count; i++)
        {
            PointImg.sprite = SpriteFrames[i];
            yield return new WaitForSeconds(0.5f);
            if (i == 2)
            {
                i = -1;
                PointImg.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.5f);
                PointImg.gameObject.SetActive(true);


            }
        }
    }
}
