/*
 * Runs the tutorial steps that close guide panels and the chapter 5 shop-buying lessons by polling
 * the scene every 0.1 seconds for cloned UI panels and adding listeners to their buttons. Each
 * purchase flow is a chain of coroutines. A Yes click on the message dialog starts the next stage,
 * which hooks Yes again to send a server request, and a last stage hooks a button that calls
 * Canvas_Close5. StepVal is the shared step counter: it goes up when panels close and when a shop
 * item already shows as owned. The chapter close methods gather the same seven dialogue objects
 * under Main and pass them to PlanClick1, PlanClick5 or PlanClick7.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public partial class TeachingFromCanvas : PanelBase
{
    #region 第一章教学界面关闭
    /// <summary>
    /// 关闭引导界面
    /// </summary>
    public void Canvas_Close1(string CanvasName)
    {
        PanelMgr.instance.ClosePanel(CanvasName);
        // The click sound plays only when an object named Root exists, and the Music component
        // found on it is used directly.
        GameObject root= GameObject.Find("Root");
        if (root != null)
        {
            Music m= root.GetComponent<Music>();
            m.PlayEffectMusic(0);
        }
        // StepVal goes up for every panel closed here, whatever its name, before the chapter 1
        // check.
        StepVal++;
        // Only the panel named "TechFromCanvas" goes on to the chapter 1 dialogue; other names
        // just close and count a step.
        if (CanvasName == "TechFromCanvas")
        {
            // Transform.Find returns null for a missing path, so the gameObject and GetComponent
            // calls in these lookups would throw if the hierarchy changes.
            GameObject chapter1 = Main.Find("Chapter1").gameObject;
            Transform MyMessage = Main.Find("Chapter1/MsgPlan/MyMessage");
            Text MyMessageText = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
            Image MyRoleImg = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
            Transform OtherMessage = Main.Find("Chapter1/MsgPlan/OtherMessage");
            Text OtherMessageText = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
            Image OtherRoleImg = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
            PlanClick1(chapter1, MyMessage, MyMessageText, MyRoleImg, OtherMessage, OtherMessageText, OtherRoleImg);
        }
    }
    #endregion

    #region 第五章教学界面关闭
    /// <summary>
    /// 关闭引导界面
    /// </summary>
    public void MallsFromCanvas_Close()
    {
        // Unlike Canvas_Close1, this closes no panel itself; it only adds a step and passes the
        // chapter 5 dialogue objects to PlanClick5.
        StepVal++;
        GameObject chapter5 = Main.Find("Chapter5").gameObject;
        Transform MyMessage = Main.Find("Chapter5/MsgPlan/MyMessage");
        Text MyMessageText = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRoleImg = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
        Transform OtherMessage = Main.Find("Chapter5/MsgPlan/OtherMessage");
        Text OtherMessageText = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRoleImg = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
        PlanClick5(chapter5, MyMessage, MyMessageText, MyRoleImg, OtherMessage, OtherMessageText, OtherRoleImg);
    }
    #endregion 
    #region 教学任务一点击按钮关闭



    /// <summary>
    /// Checks every 0.1 seconds until "PackageFromCanvas(Clone)" exists, then hooks its Close
    /// button to Canvas_Close5 and stops; if the panel never appears, the loop keeps running.
    /// </summary>
    IEnumerator PackageFromCanvasCloseOnClick()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject dailyTasksCanvas = GameObject.Find("PackageFromCanvas(Clone)");
            if (dailyTasksCanvas != null)
            {
                // AddListener keeps existing handlers, so running this coroutine twice on the same
                // panel would call Canvas_Close5 twice per click.
                Transform btnClose = dailyTasksCanvas.transform.Find("Close");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    Canvas_Close5();
                });
                break;
            }
        }
        // The loop has already broken here; the final yield then ends the enumerator.
        StopCoroutine("PackageFromCanvasCloseOnClick");
        yield return 0;
    }
    #endregion
    #region 第五章教学任务二点击按钮关闭推荐背包

    /// <summary>
    /// This uses the same polling pattern for the "Message(Clone)" dialog, hooking its Message/Yes
    /// button instead.
    /// </summary>
    IEnumerator Message_YesOnClick()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject dailyTasksCanvas = GameObject.Find("Message(Clone)");
            if (dailyTasksCanvas != null)
            {
                Transform btnClose = dailyTasksCanvas.transform.Find("Message/Yes");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    Canvas_Close5();
                });
                break;
            }
        }
        StopCoroutine("Message_YesOnClick");
        yield return 0;
    }
    #endregion
    #region 第五章教学任务一(购买幼苗)界面


    /// <summary>
    /// 获取是否购买成功
    /// </summary>
    IEnumerator BuyYueKe_1()
    {
        // The have flag makes the ownership check below run only on the first tick that finds no
        // message dialog.
        bool have = false;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // The dialog check runs before the ownership check, so if the dialog is already open
            // on the first tick, ownership is never checked.
            GameObject Message = GameObject.Find("Message(Clone)");
            if (Message != null)
            {
                Transform btnClose = Message.transform.Find("Message/Yes");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    BuyYueKe_2();
                });
                break;
            }
            // If Goods1 in Line1 of the Gold shop shows its IsHave marker on that first tick,
            // StepVal goes up once more.
            if (!have)
            {
                have = true;
                GameObject MallsFromCanvas = GameObject.Find("MallsFromCanvas(Clone)");
                if (MallsFromCanvas != null)
                {
                    if (MallsFromCanvas.transform.Find("Gold/GoldMain/Makes/Content/Line1/Goods1/IsHave").gameObject.activeSelf)
                    {
                        StepVal++;
                    }
                }
            }
        }
        StopCoroutine("BuyYueKe_1");
        yield return 0;
    }

    /// <summary>
    /// 购买幼苗界面
    /// </summary>
    public void BuyYueKe_2()
    {
        // The coroutine is started by its string name so that the StopCoroutine("BuyYueKe_3") call
        // inside it refers to the same name.
        StartCoroutine("BuyYueKe_3");
    }

    /// <summary>
    /// 确认购买
    /// </summary>
    IEnumerator BuyYueKe_3()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject Message = GameObject.Find("Message(Clone)");
            if (Message != null)
            {
                Transform btnClose = Message.transform.Find("Message/Yes");
                // This stage is the only one that checks the Yes button for null; if the button is
                // missing, it still exits, but without adding a listener.
                if (btnClose != null)
                { btnClose.GetComponent<Button>().onClick.AddListener(delegate ()
                {
                    BuyYueKe_4();
                }); }
                break;
            }
        }
        StopCoroutine("BuyYueKe_3");
        yield return 0;
    }
    public void BuyYueKe_4()
    {
        // The request fields are written in this order: the message name, the current user ID, 2,
        // then 4. BuyShenLi_4 sends the same fields with 5 as the last value.
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetTeachingGoods");
        proto.AddInt(Root.data.MyUser.ID);
        proto.AddInt(2);
        proto.AddInt(4);
        NetMgr.srvConn.Send(proto);
        // The next stage starts right after the send, without waiting for a reply, and simply
        // polls for a Message dialog.
        StartCoroutine("BuyYueKe_5");
    }

    /// <summary>
    /// 提示购买成功
    /// </summary>
    IEnumerator BuyYueKe_5()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject Message = GameObject.Find("Message(Clone)");
            if (Message != null)
            {
                // In this flow the No button, not Yes, is the one hooked to Canvas_Close5.
                Transform btnClose = Message.transform.Find("Message/No");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    Canvas_Close5();
                });
                break;
            }
        }
        StopCoroutine("BuyYueKe_5");
        yield return 0;
    }

    #endregion
    #region 第五章教学任务二（购买蔓绿绒）界面


    /// <summary>
    /// 获取是否购买成功
    /// </summary>
    IEnumerator BuyShenLi_1()
    {
        // This mirrors BuyYueKe_1, except the ownership check looks at Goods5 in Line2 of the
        // Masonry shop.
        bool have = false;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject Message = GameObject.Find("Message(Clone)");
            if (Message != null)
            {
                Transform btnClose = Message.transform.Find("Message/Yes");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    BuyShenLi_2();
                });
                break;
            }
            if (!have)
            {
                have = true;
                GameObject MallsFromCanvas = GameObject.Find("MallsFromCanvas(Clone)");
                if (MallsFromCanvas != null)
                {
                    if (MallsFromCanvas.transform.Find("Masonry/MasonryMain/Makes/Content/Line2/Goods5/IsHave").gameObject.activeSelf)
                    {
                        StepVal++;
                    }
                }
            }
        }
        StopCoroutine("BuyShenLi_1");
        yield return 0;
    }

    /// <summary>
    /// 购买蔓绿绒界面
    /// </summary>
    public void BuyShenLi_2()
    {
        StartCoroutine("BuyShenLi_3");
    }

    /// <summary>
    /// 确认购买
    /// </summary>
    IEnumerator BuyShenLi_3()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject Message = GameObject.Find("Message(Clone)");
            if (Message != null)
            {
                Transform btnClose = Message.transform.Find("Message/Yes");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    BuyShenLi_4();
                });
                break;
            }
        }
        StopCoroutine("BuyShenLi_3");
        yield return 0;
    }
    public void BuyShenLi_4()
    {
        ProtocolBytes proto = new ProtocolBytes();
        proto.AddString("CSLogic_GetTeachingGoods");
        proto.AddInt(Root.data.MyUser.ID);
        proto.AddInt(2);
        proto.AddInt(5);
        NetMgr.srvConn.Send(proto);
        StartCoroutine("BuyShenLi_5");
    }

    /// <summary>
    /// 提示购买成功
    /// </summary>
    IEnumerator BuyShenLi_5()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            GameObject Message = GameObject.Find("Message(Clone)");
            if (Message != null)
            {
                // Unlike BuyYueKe_5, this last stage hooks Yes rather than No to Canvas_Close5.
                Transform btnClose = Message.transform.Find("Message/Yes");
                (btnClose.GetComponent<Button>().onClick).AddListener(delegate ()
                {
                    Canvas_Close5();
                });
                break;
            }
        }
        StopCoroutine("BuyShenLi_5");
        yield return 0;
    }

    #endregion

    /// <summary>
    /// 开始第7章步骤教学
    /// </summary>
    public void StartOpenChapter7()
    {
        // These lookups run before chapter7 is activated, which works because Transform.Find also
        // searches inactive children.
        GameObject chapter7 = Main.Find("Chapter7").gameObject;
        Transform MyMessage = Main.Find("Chapter7/MsgPlan/MyMessage");
        Text MyMessageText = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
        Image MyRoleImg = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
        Transform OtherMessage = Main.Find("Chapter7/MsgPlan/OtherMessage");
        Text OtherMessageText = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
        Image OtherRoleImg = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
        chapter7.gameObject.SetActive(true);
        Transform Mask = chapter7.transform.Find("MsgPlan/Mask");
        Mask.gameObject.SetActive(true);
        // The Mask gets a Button on first use so that taps on it can move the dialogue forward.
        if (Mask.GetComponent<Button>() == null)
        {
            Mask.gameObject.AddComponent<Button>();
        }
        // Clearing the listeners first stops repeated calls from stacking handlers, so each tap
        // runs PlanClick7 exactly once.
        Mask.GetComponent<Button>().onClick.RemoveAllListeners();
        Mask.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            PlanClick7(chapter7, MyMessage, MyMessageText, MyRoleImg, OtherMessage, OtherMessageText, OtherRoleImg);
        });
        // PlanClick7 also runs once right away, so the first dialogue step appears without a tap.
        PlanClick7(chapter7, MyMessage, MyMessageText, MyRoleImg, OtherMessage, OtherMessageText, OtherRoleImg);
        Button btnSkip = chapter7.transform.Find("Skip").GetComponent<Button>();
        btnSkip.gameObject.SetActive(true);
        // The Skip button is cleared and rebound in the same way, sending its clicks to
        // SkipClick7.
        btnSkip.onClick.RemoveAllListeners();
        btnSkip.onClick.AddListener(delegate ()
        { SkipClick7(); });
    }
}
