/*
 * Sets up the local player's skill buttons and handles clicks on them. AddSkillButtonClick finds
 * the local user's role and labels one or two skill buttons with that role's skills. It dims
 * passive ones to white at alpha 0.5 and binds each button to Skill_Click with the skill's ID.
 * Skill_Click uses that exact colour as its test: a dimmed button opens a description tip, while a
 * full-colour button hides SkillClick, runs the matching skill routine with argument 1, plays a
 * button sound and calls SkillAnimationClick to pulse the button's Flicker child. The colour set
 * in AddSkillButtonClick and the check in Skill_Click must therefore stay in step.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

////<summary>
/// GamePanle的逻辑脚本
////</summary>
public partial class GameLayout : PanelBase
{
    // 调用技能
    public void Skill_Click(Transform btn,int SkillID)
    {
        //灰色也点起来
        Color color = btn.GetComponent<Image>().color;
        // A dimmed button is one whose colour is white at alpha 0.5, the value AddSkillButtonClick
        // gives skills typed 被动. The opaque white given to other skills skips this branch and goes
        // on to the dispatch below.
        if(color == new Color(1,1,1,0.5f))
        {
            // Stays null when no description applies, so no tip opens; case 0 and the default case
            // leave it null.
            string strtmp = null;
            //被动技能的取消键
            switch (SkillID)
            {
                //流媒体（被动）
                case 0:
                    // Skill 0 runs its routine even from the dimmed state instead of showing a
                    // description.
                    JINGXIANG(1);
                    break;
                //精准（被动）
                case 1:
                    strtmp = "精准（被动技）：处于任何区域均可直接向禁区传球，传接球无法被抢断和失误。";

                    break;
                //部署（主动）
                case 2:
                    strtmp = "部署（主动技）：持球时可将任意手牌分给任意队友。";

                    break;
                //赋予（被动）
                case 4:
                    strtmp = "可在持球时使用一张红桃牌，让任一名球员投篮命中率加1，但不能使用传球。";
                    break;
                //致残（被动）
                case 3:
                    strtmp = "持球时，使用一张黑桃牌让一名对方球员投篮命中率下降1，投篮一次解除。";
                    break;
                //鼓舞（主动）
                case 5:
                    strtmp = "鼓舞（主动技）：持球时可使用一张红桃手牌，使己方球员每人从牌堆获得一张卡牌。";
                    break;
                //神助（被动）
                case 6:
                    strtmp = "神助（被动技）：传球给队友，队友的两分球命中率和三分球命中率均增加40%。";
                    break;
                //天择（被动）
                case 7:
                    strtmp = "天择（被动技）：可用红桃牌修改本队的判定。神迹（被动技）获得篮板球，本人处于摆脱盯防状态。";
                    break; 
                //神迹（被动）
                case 49:
                    // ID 49 has a description here but no case in the dispatch below, so a
                    // full-colour button with this ID would only log.
                    strtmp = "神迹（被动技）获得篮板球，本人处于摆脱盯防状态。";
                    break;
                //读心（主动）
                case 8:
                    strtmp = "读心（主动技）：持球时可与任意名球员交换任意张手牌。";
                   
                    break;
                //续航（被动）
                case 10:
                    strtmp = "续航（被动技）：手牌少于4张可从牌堆中自动补齐。";
                    break;
                //疾驰
                case 11:
                    strtmp = "疾驰（主动技）：持球时处于摆脱盯防状态，可使用任意一张非“加速”手牌位移一次。";
                    break;
                //聚焦
                case 12:
                    strtmp = "聚焦（被动技）：位移后，如果该区域只有一名对方球员，则CP3自动成为该名球员的盯防对象。";
                    break;
                //迅捷
                case 13:
                    strtmp = "迅捷（被动技）：使用一次“位移”可从三分区直接位移至禁区。";
                    break;
                //灵动
                case 14:
                    strtmp = "灵动（被动技）：可使用任意一张非“加速”手牌当加速和加速补防。"
;                    break;
                //战意
                case 15:
                    strtmp = "战意（被动技）：投篮一次，三分球命中率增加20%，上限为60%。"
;                    break;
                //神赋
                case 16:
                    strtmp = "神赋（被动技）：手牌数大于等于X，三分球命中率为（X-2）*20%，上限为80%。"
;                    break;
                //支配
                case 17:
                    strtmp = "支配（被动技）：对方球员投篮命中，可使用两张草花手牌，让投篮重新判定一次。"
;                    break;
                //奇袭
                case 18:
                    strtmp = "奇袭（被动技）：每次盯防状态下投篮均可造成对位球员犯规。"
;                    break;
                //暴走
                case 19:
                    strtmp = "暴走（主动技）：位于三分区持球，处于摆脱盯防状态，可使用任意4张手牌（非加速、加速、跳跃、投篮组合）完成灌篮。";
                    break;
                //激怒
                case 20:
                    strtmp = "激怒（被动技）：可用两张黑桃非“失误”手牌当失误。"
;                    break;
                //引用
                case 22:
                    strtmp = "持球时可使用一张空白卡牌，复制对位球员的主动技。"
;                    break;
                //蓄势
                case 23:
                    strtmp = "蓄势（被动技）：可获得对位球员打出的所有手牌。"
;                    break;
                //消耗
                case 24:
                    strtmp = "消耗（主动技）：持球时可迫使对位球员弃掉和自己相同数目的手牌。"
;                    break;
                //天赐
                case 25:
                    strtmp = "天赐（被动技）：每次发牌时额外多拿一张牌。"
;                    break;
                //神速
                case 26:
                    strtmp = "神速（主动技）：持球时可使用一张手牌，让其余所有人停止读秒，自身处于摆脱盯防状态。"
;                    break;
                //滞空
                case 27:
                    strtmp = "滞空（主动技）：使用跳跃投篮，两分球和三分球命中率均增加20%，无法被封盖。"
;                    break;
                //独裁
                case 28:
                    strtmp = "独裁（被动技）：不能使用传球。"
;                    break;
                //重影
                case 29:
                    strtmp = "重影（被动技）：可使用任意红色非“假动作”手牌当假动作。"
;                    break;
                //天眼
                case 31:
                    strtmp = "天眼（被动技）：持球时牌堆顶部的牌对其可见。"
;                    break;
                //热血
                case 32:
                    strtmp = "热血（主动技）：位于两分区持球，处于摆脱盯防状态，完成灌篮的三张手牌（加速、跳跃、投篮）可用任意红色手牌替代。"
;                    break;
                //守护
                case 33:
                    strtmp = "守护（被动技）：可使用任意红色非“卡位”手牌当卡位和挡拆。"
;                    break;
                //快手
                case 34:
                    strtmp = "快手（被动技）：可用黑色非“抢断”手牌当抢断。"
;                    break;
                //封禁
                case 35:
                    strtmp = "封禁（主动技）：持球时使用一张红桃手牌，使一名对方球员无法使用“投篮”牌。"
;                    break;
                //强攻
                case 36:
                    strtmp = "强攻（被动技）：使用进攻时可弃掉对位球员一张手牌。"
;                    break;
                //神勇
                case 37:
                    strtmp = "神勇（被动技）：位于禁区持球，可在被盯防状态下灌篮。"
;                    break;
                //摘星
                case 38:
                    strtmp = "摘星（被动技）：拥有进攻篮板球的最高优先权，使用任意一张手牌发动。"
;                    break;
                //守卫
                case 39:
                    strtmp = "守卫（被动技）：拥有防守篮板球的最高优先权，使用任意一张手牌发动。"
;                    break;
                //腾空
                case 40:
                    strtmp = "腾空（被动技）：可使用一张红色非“跳跃”手牌当跳跃和封盖。"
;                    break;
                //崩坏
                case 41:
                    strtmp = "崩坏（被动技）：对位球员进攻时，可使用一张黑色手牌弃掉其所有手牌，对位球员使用投篮时，可使用一张黑色手牌弃掉对方所有人每人一张手牌。"
;                    break;
                //决绝
                case 43:
                    strtmp = "决绝（被动技），投篮无法被封盖和失误"
;                    break;

                //主动技能的取消键
                //风驰（主动）
               case 9:
                    // IDs 9 and 21 have descriptions here as well as routines below; the
                    // description is shown only when their button is dimmed.
                    strtmp = "风驰（主动技）：持球时处于摆脱盯防状态，可使用任意一张黑色非“加速”手牌位移一次。";
                   
                    break;

                case 21:
                    strtmp = "推进（主动技）：可使用任意一张红色手牌，和对位球员一起向内位移一次。";
                    break;

                //稳定
                case 42:
                    strtmp = "稳定（被动技）：投掷三分球，无法被失误。"
; break;
                //偿还
                case 44:
                    strtmp = "偿还（被动技）：对位球员得分，胜利的两分球命中率和三分球命中率均增加20%。"
; break;


                //飞跃
                case 30:
                    strtmp = "飞跃（被动技）：可使用任意一张黑色非“跳跃”手牌进行空中接力和防守空中接力。"
;                    break;

                case 45:
                    strtmp= "渴望（主动技）：可用任意红色非“投篮”手牌当投篮。";
                    break;


                case 46:
                    strtmp= "执念（被动技）：本人投篮未命中，可直接获得篮板球，使用任意一张手牌发动。"
;                    break;

                  case 47:
                    strtmp= "虚妄（被动技）:被失误一次，三分球和两分球命中率均降低20%。";
                    break;

                    case 48:
                    strtmp= "过载（被动技）：弃牌阶段，只能保留两张手牌。"
;                    break;

                default:
                    // An ID without a description only logs; strtmp stays null and no tip is
                    // shown.
                    Debug.Log("未知错误！技能判定++" + SkillID);
                    break;
            }
            if(strtmp !=null)
            {
                // The same hint panel, UnavailableCardHint, is used for every description.
                ShowTipObj(UnavailableCardHint, strtmp,true,true);
                //取消
                UnavailableCardHint.Find("No").GetComponent<Button>().onClick.AddListener(() =>{
                    // The No button on the hint panel closes it through No_Close_Btn.
                    No_Close_Btn();
                });
            }
            // Returning here leaves SkillClick visible and skips the sound and the flicker
            // animation that full-colour clicks get.
            return;
        }

        //这里已经点击
        SkillClick.gameObject.SetActive(false);

        // Each case passes 1 to its skill routine; IDs with empty cases only hide SkillClick and
        // still get the sound and animation below.
        switch (SkillID)
        {

            //流媒体（被动）
            case 0:
                JINGXIANG(1);
                break;
            //精准（被动）
            case 1:

                break;
            //部署（主动）
            case 2:
                BUSHU(1);
                break;
           
            //赋予（被动）
            case 4:
                ZIFU(1);
                break;
            //致残（被动）
            case 3:
                ZIBEI(1);
                break;
            //鼓舞（主动）
            case 5:
                GUWU(1);
                break;
            //神助（被动）
            case 6:
                break;
            //天择（被动）
            case 7:
                // Skill 7 shows a tip even in the full-colour state, with text different from its
                // dimmed description.
                ShowTipObj(UnavailableCardHint, "天择（被动技）：可用红桃牌修改本队的投篮牌判定。", true, true);
                break;
            //读心（主动）
            case 8:
                DUXINCARD(1);
                break;
            //续航（被动）
            case 10:
                break;
            //疾驰
            case 11:
                JICHI(1);
                break;
            //聚焦
            case 12:
                break;
            //迅捷
            case 13:
                break;
            //灵动
            case 14:
                break;
            //风驰
            case 9:
                FENGCHI(1);
                break;
            //战意
            case 15:
                break;
            //神赋
            case 16:
                break;
            //支配
            case 17:
                break;
            //奇袭
            case 18:
                break;
            //暴走
            case 19:
                BAOZOU(1);
                break;
            //激怒
            case 20:
                break;
            //引用
            case 22:
                // ID 22 calls JINGXIANG, the same routine as ID 0.
                JINGXIANG(1);
                break;
            //蓄势
            case 23:
                break;
            //消耗
            case 24:
                XIAOHAO(1);
                break;
            //天赐
            case 25:
                break;
            //神速
            case 26:
                SHENSU(1);
                break;
            //滞空
            case 27:
                ZHIKONG(1);
                break;
            //独裁
            case 28:
                break;
            //重影
            case 29:
                break;
            //天眼
            case 31:
                break;
            //热血
            case 32:
                REXUE(1);
                break;
            //守护
            case 33:
                break;
            //快手
            case 34:
                break;
            //封禁
            case 35:
                MEIHUO(1);
                break;
            //强攻
            case 36:
                break;
            //神勇
            case 37:
                break;
            //摘星
            case 38:
                break;
            //守卫
            case 39:
                break;
            //腾空
            case 40:
                TENGKONG(1);
                break;
            //崩坏
            case 41:
                break;
            //推进
            case 21:
                TUIJIN(1);
                break;
            //渴望
            case 45:
                KEWANG(1);
                break;
            //观看克旺主动技能
            case 56:
                // ID 56 is handled only here; it has no description in the dimmed branch, so a
                // dimmed button with this ID would only log.
                KEWANGGUANLAN(1);
                break;

            case 46:
                ZHINIAN(1);
                break;

            default:
                // Unknown IDs only log, then still reach the sound and the animation.
                Debug.Log("未知错误！技能判定++" + SkillID);
                break;
        }
        // The sound is optional: if no object named Root exists the click goes on without it.
        GameObject music = GameObject.Find("Root");
        if (music != null)
        {
            Music m = music.GetComponent<Music>();
            m.PlayEffectMusic(0);//按钮音效
        }
        
        // Runs after the dispatch, so the button pulses whichever case was taken.
        SkillAnimationClick(btn);
    }
    public void SkillAnimationClick(Transform btn)
    {
        print(btn.name);
        // The Flicker child is found through the button's own name, so a button named Skill1
        // resolves SkillContent/Skill1/Flicker under Main; renaming a button changes this path.
        Transform Flicker=Main.Find("SkillContent/"+btn.name+"/Flicker");
        if(Flicker==null)
        {
            Flicker.gameObject.AddComponent<DOTweenAnimation>();
        }
        else
        {
            Flicker.gameObject.GetComponent<DOTweenAnimation>();
        }
         // The two scale tweens are sequenced by delay: up to 2x over 0.1 s, then from 0.1 s on
         // easing to 1.5x over 1.5 s, so the scale settles about 1.6 s after the click.
         Flicker.DOScale(2f,0.1f);
         Flicker.DOScale(1.5f,1.5f).SetDelay(0.1f);
        
       // The image alpha rises to 1 in 0.1 s and, after a 0.1 s delay, fades to 0 over the next
       // 0.1 s, so the flash lasts about 0.2 s while the scale is still easing.
       Flicker.GetComponent<Image>().DOFade(1,0.1f);
        Flicker.GetComponent<Image>().DOFade(0,0.1f).SetDelay(0.1f);
        
    }

    //添加技能按钮
    public void AddSkillButtonClick()
    {
        // Stays 0 if the local user is not among the room's first six entries; the loop reads
        // exactly six entries, so UserInfoList must hold at least six.
        int RoleID=0;
        for(int i=0;i<6;i++)
        {
            if(data.matcRoom.UserInfoList[i].ID==data.MyUser.ID)
            {
                RoleID =data.matcRoom.UserInfoList[i].RoleID;
                break;
            }
        }


        // Only the first role whose roleId matches is used; the break after the Guanlan setup ends
        // the scan.
        for(int i=0;i<data.RoleInfoList.Count;i++)
        {
            if(data.RoleInfoList[i].roleId==RoleID)
            {
                int SkillCount=data.RoleInfoList[i].SkillList.Count;
                // With no skills both buttons are hidden, but the Guanlan button below is still
                // shown.
                if(SkillCount==0)
                {
                    Main.Find("SkillContent/Skill1").gameObject.SetActive(false);
                    Main.Find("SkillContent/Skill2").gameObject.SetActive(false);
                     
                }
                else if(SkillCount==1)
                {

                    // Roles 6, 11, 33 and 9 take their own branch; it shows Skill1, hides Skill2
                    // and configures the one skill.
                    if(RoleID==6||RoleID==11||RoleID==33||RoleID==9)
                    {
                        Main.Find("SkillContent/Skill1").gameObject.SetActive(true);
                        Main.Find("SkillContent/Skill2").gameObject.SetActive(false);
                        for (int i1 = 0; i1 < SkillCount; i1++)
                        {
                            // With a single skill i1 is only 0, so the path is
                            // SkillContent/Skill1.
                            string strname=string.Format("SkillContent/Skill{0}",i1+1);
                            Main.Find(strname).Find("Text").GetComponent<Text>().text = data.RoleInfoList[i].SkillList[i1].SkillsName;
                             //添加事件
                            int SkillID=data.RoleInfoList[i].SkillList[i1].SkillID;
                            // SkillID and strname are declared inside the loop body, so each
                            // lambda captures its own values; capturing i1 would give every button
                            // the value left after the loop. Clearing listeners first keeps
                            // repeated calls from stacking several Skill_Click handlers on one
                            // button.
                            Main.Find(strname).GetComponent<Button>().onClick.RemoveAllListeners();
                            // The lambda looks the button up again by path when clicked, so
                            // Skill_Click receives whatever Transform sits at that path at click
                            // time.
                            Main.Find(strname).GetComponent<Button>().onClick.AddListener(() =>{
                                Skill_Click(Main.Find(strname),SkillID);
                            });
                            //主动技能
                            Main.Find(strname).GetComponent<Image>().color = new Color(1, 1, 1,1.0f);
                            // Colour is reset to opaque first so a button reused for an active
                            // skill does not keep the dimmed alpha; the passive branch then sets
                            // alpha 0.5, which Skill_Click reads as its dimmed test.
                            if(data.RoleInfoList[i].SkillList[i1].SkillsType=="被动")
                            {
                                Main.Find(strname).GetComponent<Image>().sprite = beidong;
                                Main.Find(strname).GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                                // ChangeColor receives the beidong pair for passive skills and the
                                // zhudongjineng pair for others, as enableTexture and
                                // disableTexture.
                                Main.Find(strname).GetComponent<ChangeColor>().enableTexture = beidong;
                                Main.Find(strname).GetComponent<ChangeColor>().disableTexture = beidong2;


                            }
                            //主动技能
                            else
                            {
                                Main.Find(strname).GetComponent<Image>().sprite = zhudongjineng;
                                print(zhudongjineng);
                                Main.Find(strname).GetComponent<ChangeColor>().enableTexture = zhudongjineng;
                                Main.Find(strname).GetComponent<ChangeColor>().disableTexture = zhudongjineng2;
                            }
                            
                        
                        }
                    
                    }
                    else
                    {
                        // Every other single-skill role also shows only Skill1 and hides Skill2.
                        Main.Find("SkillContent/Skill1").gameObject.SetActive(true);
                        Main.Find("SkillContent/Skill2").gameObject.SetActive(false);
                        for (int i1 = 0; i1 < SkillCount; i1++)
                        {
                            string strname=string.Format("SkillContent/Skill{0}",i1+1);
                            Main.Find(strname).Find("Text").GetComponent<Text>().text = data.RoleInfoList[i].SkillList[i1].SkillsName;
                            int SkillID=data.RoleInfoList[i].SkillList[i1].SkillID;
                            Main.Find(strname).GetComponent<Button>().onClick.RemoveAllListeners();
                            Main.Find(strname).GetComponent<Button>().onClick.AddListener(() =>{
                                Skill_Click(Main.Find(strname),SkillID);
                            });
                            //主动技能 
                             Main.Find(strname).GetComponent<Image>().color = new Color(1, 1, 1,1.0f);
                            // Same passive test as above: only the exact type string 被动 gets the
                            // dimmed colour and the beidong sprites; any other value is treated as
                            // active.
                            if(data.RoleInfoList[i].SkillList[i1].SkillsType=="被动")
                            {
                                Main.Find(strname).GetComponent<Image>().sprite = beidong;
                                Main.Find(strname).GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                                Main.Find(strname).GetComponent<ChangeColor>().enableTexture = beidong;
                                Main.Find(strname).GetComponent<ChangeColor>().disableTexture = beidong2;
                            }
                            //主动技能
                            else
                            {
                                Main.Find(strname).GetComponent<Image>().sprite = zhudongjineng;
                                Main.Find(strname).GetComponent<ChangeColor>().enableTexture = zhudongjineng;
                                Main.Find(strname).GetComponent<ChangeColor>().disableTexture = zhudongjineng2;
                            }
                            
                        
                        }
                    
                    }
                   
                }

                else if(SkillCount==2)
                {
                    // With two skills the loop fills Skill1 and Skill2 in list order, e.g. the
                    // second entry goes to SkillContent/Skill2; more than two skills match no
                    // branch and both buttons keep their earlier state.
                    Main.Find("SkillContent/Skill1").gameObject.SetActive(true);
                    Main.Find("SkillContent/Skill2").gameObject.SetActive(true);
                    for (int i1 = 0; i1 < SkillCount; i1++)
                    {
                      string strname=string.Format("SkillContent/Skill{0}",i1+1);
                      Main.Find(strname).Find("Text").GetComponent<Text>().text = data.RoleInfoList[i].SkillList[i1].SkillsName;
                       int SkillID=data.RoleInfoList[i].SkillList[i1].SkillID;
                       Main.Find(strname).GetComponent<Button>().onClick.RemoveAllListeners();
                       Main.Find(strname).GetComponent<Button>().onClick.AddListener(() =>{
                           Skill_Click(Main.Find(strname),SkillID);
                        });
                        Main.Find(strname).GetComponent<Image>().color = new Color(1, 1, 1,1.0f);
                        // The dimmed alpha set here for passive skills is what later routes this
                        // button's clicks to the description tip instead of the skill routine.
                        if(data.RoleInfoList[i].SkillList[i1].SkillsType=="被动")
                        {
                            Main.Find(strname).GetComponent<Image>().sprite = beidong;
                            Main.Find(strname).GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                            Main.Find(strname).GetComponent<ChangeColor>().enableTexture = beidong;
                            Main.Find(strname).GetComponent<ChangeColor>().disableTexture = beidong2;
                        }
                        //主动技能
                        else
                        {
                            Main.Find(strname).GetComponent<Image>().sprite = zhudongjineng;
                            Main.Find(strname).GetComponent<ChangeColor>().enableTexture = zhudongjineng;
                            Main.Find(strname).GetComponent<ChangeColor>().disableTexture = zhudongjineng2;
                        }
                    }

                }
                //观看他人
                Guanlan.gameObject.SetActive(true);
               // Guanlan is shown and rebound for whichever role matched, whatever its skill
               // count; clearing first keeps a single GuanlanClick(1) handler across repeated
               // calls.
               Guanlan.onClick.RemoveAllListeners();
               Guanlan.onClick.AddListener(()=>{
                GuanlanClick(1);
               });
                break;
            }
        }
        // Runs even when no role matched, in which case the skill buttons and Guanlan keep their
        // earlier state.
        SetSkillButtonClick(1);
    }
}
