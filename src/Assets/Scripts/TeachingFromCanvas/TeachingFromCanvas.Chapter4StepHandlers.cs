/*
 * Step handlers for chapter four of the teaching panel. The PlantoYes handlers each play one
 * scripted card through an OnClick_ method. The PlanClick handlers advance the dialogue through
 * Next4, which collects the chapter's MsgPlan pieces and passes them to PlanClick4. Handlers that
 * take no panel use MaskTouZPanel, looked up as Main's Chapter4 child on every access.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    #region 新手教学——第四章 步骤响应
    //第四章面板：遮罩点击时推进的对象
    GameObject MaskTouZPanel { get { return Main.Find("Chapter4").gameObject; } }
    /// <summary>
    /// Same object as MaskTouZPanel.
    /// </summary>
    GameObject MaskTouZPanel2 { get { return MaskTouZPanel; } }

    //以面板自己的对话框推进第四章
    void Next4(GameObject Chapter4)
    {
        // Paths are relative to the panel passed in, so the caller decides which Chapter4 object
        // is read.
        Transform MsgPlan = Chapter4.transform.Find("MsgPlan");
        PlanClick4(Chapter4, MsgPlan.Find("MyMessage"), MsgPlan.Find("MyMessage/bg/Text").GetComponent<Text>(), MsgPlan.Find("MyRole").GetComponent<Image>(),
            MsgPlan.Find("OtherMessage"), MsgPlan.Find("OtherMessage/bg/Text").GetComponent<Text>(), MsgPlan.Find("OtherRole").GetComponent<Image>());
    }

    //系统提示“确定”：打出对应的牌（cardName, cardColor, 出牌玩家, 章节, 头像）
    public void PlantoYes2() { OnClick_NoGiveBall(); }          //小皇帝发球
    public void PlantoYes3() { OnClick_TouLan(); }              //投篮
    public void PlantoYes3_1() { OnClick_4(1); }                //传球给禁区的加嫂（无法传球）
    /// <summary>
    /// PlantoYes4 and PlantoYes4_1 make the identical call OnClick_3(1).
    /// </summary>
    public void PlantoYes4() { OnClick_3(1); }                  //小皇帝传球给关键先生
    public void PlantoYes4_0() { OnClick_3(3); }                //关键先生传球给小皇帝
    public void PlantoYes4_1() { OnClick_3(1); }                //再传给关键先生，摆脱盯防
    public void PlantoYes4_2() { OnClick_1(); }                 //进攻
    /// <summary>
    /// Card numbers follow the order of the card names in GameLayout's skill code: 4 卡位, 5 跳跃, 6
    /// 抢断, 1 传球, 0 投篮, 8 失误. In this list the third and fifth arguments always come paired, 2 with
    /// 19 and 1 with 31.
    /// </summary>
    public void PlantoYes5_0() { OnClick_2(4, 0, 2, 4, 19); }   //卡位挡拆
    public void PlantoYes5() { OnClick_2(5, 0, 2, 4, 19); }     //跳跃封盖大鸟
    public void PlantoYes5_1() { OnClick_2(6, 0, 2, 4, 19); }   //抢断大鸟
    public void PlantoYes5_2() { OnClick_2(5, 0, 1, 4, 31); }   //加嫂跳跃空中接力
    public void PlantoYes3_2() { OnClick_2(1, 0, 2, 4, 19); }   //传球给加嫂
    public void PlantoYes4_3() { OnClick_2(0, 0, 1, 4, 31); }   //加嫂投篮
    public void PlantoYes6_0() { OnClick_2(4, 0, 1, 4, 31); }   //加嫂卡位争抢篮板
    public void PlantoYes6_1() { OnClick_2(5, 1, 1, 4, 31); }   //加嫂跳跃争抢篮板
    public void PlantoYes7() { OnClick_2(8, 3, 2, 4, 19); }     //弃牌
    public void PlantoYes_BUSHU2() { OnClickBuShu(2); }         //对小皇帝发动“部署”

    //点击技能“部署”：进入选择目标
    public void PlanClick_BUSHU01() { StepVal++; Next4(MaskTouZPanel); }
    //点击叫球：关键先生把球传给小皇帝
    public void PlanClick_BUSHU38() { OnClick_JiaoQiu(); }

    //点击对话遮罩（Mask）或背景（Background）：下一步
    public void PlanClick_BUSHU14(GameObject Chapter4) { Next4(Chapter4); }
    /// <summary>
    /// From here on every handler only calls Next4. BUSHU14 through BUSHU15_2 take the panel from
    /// the caller, and the rest use MaskTouZPanel. Only PlanClick_BUSHU01 also raises StepVal.
    /// </summary>
    public void PlanClick_BUSHU14_1(GameObject Chapter4) { Next4(Chapter4); }
    public void PlanClick_BUSHU15(GameObject Chapter4) { Next4(Chapter4); }
    public void PlanClick_BUSHU15_2(GameObject Chapter4) { Next4(Chapter4); }
    public void PlanClick_BUSHU24() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU24_1() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU26() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU26_1() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU26_2() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU26_3() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU34() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU34_1() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU36() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU36_1() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_1() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_0() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_0_1() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_2() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_3() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_4() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU39_5() { Next4(MaskTouZPanel); }
    public void PlanClick_CARDWAIT_BEIJATOUZ0() { Next4(MaskTouZPanel); }
    public void PlanClick_CARDWAIT_BEIJATOUZ2() { Next4(MaskTouZPanel); }
    public void PlanClick_CARDWAIT_BEIJATOUZ3() { Next4(MaskTouZPanel); }
    public void PlanClick_CARDWAIT_BEIJATOUZ4() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU49() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU50() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU53() { Next4(MaskTouZPanel); }
    public void PlanClick_BUSHU54() { Next4(MaskTouZPanel); }

    //主界面点击新手场：匹配由主界面发出，这里收起引导手势（参数沿用调用方）
    public void Click_To_NewmanRoom(int Index, int Val)
    {
        // StopCoroutine by name only stops a coroutine started with the string form of
        // StartCoroutine.
        StopCoroutine("HandUpAndDown6_1");
        // Finds an instantiated copy of the HandObj prefab by the (Clone) name Unity gives it;
        // only the first match is destroyed.
        GameObject Hand = GameObject.Find("HandObj(Clone)");
        if (Hand != null)
        {
            Destroy(Hand);
        }
    }
    #endregion
}
