/*
 * Runs one scripted tutorial card play on the game canvas. The chosen branch depends on the exact
 * combination of hand card, card variant and played-card colour. The branch plays sounds through
 * the Music component on the scene's Root object, rewrites fixed labels under Main (card counts,
 * states, hit rates, regions) and starts named coroutines on those labels. Some branches also move
 * the ball between players through lastBall, currentBall and PassBallEffect. After the branch, a
 * shared tail does the same steps on every call: it shows the played card, drops the first card
 * from the MySelfCard row, spaces the remaining cards out again, advances StepVal and stops the
 * HandUpAndDown coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 教学关卡移动发的场景
/// </summary>
public partial class TeachingFromCanvas : PanelBase
{
    /// <summary>
    /// The triple cardName, cardColor and outCardColor must match one of the hard-coded cases
    /// exactly. If it matches none, no branch runs, but the shared tail after the chain still runs.
    /// </summary>
    public void OnClick_2(int cardName, int cardColor, int outCardColor, int zhangjie, int HeadId)//cardname和cardcolor是玩家手上的牌,outcardcolor是玩家打出去的牌
    {
        // Turned on before the branch chain, so the message label is visible even in branches that
        // write no text, such as the 4/0/2 case.
        Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
        // The player's hand row. Branches in the 7 group add a card to it, and the tail removes
        // its first child and lays out the rest.
        Transform CardList = Main.Find("Game/Midle/MySelfCard");
        // Most cases use outCardColor 2 and a few use 1. Within one cardName, cardColor picks the
        // variant: 5/0/2 and 5/0/1 differ only in outCardColor.
        if (cardName == 5 && cardColor == 0 && outCardColor == 2) //小皇帝对大鸟使用跳跃牌
        {
            // Root is looked up on each call, and most branches skip the sound entirely when it is
            // absent.
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                // The effect source is the child named "3" under EffectObj. Assigning a new clip
                // and calling Play restarts that source with this clip, so only one effect plays
                // on it at a time.
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[1];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(26);
            }
            // Card counts are fixed strings for this scripted step. They are not worked out from
            // how many cards each player actually holds.
            Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "6";
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "5";
            Main.Find("Game/Player3/CardNumber").GetComponent<Text>().text = "6";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“跳跃”牌对大鸟进行封盖";
            // Started by method name with the message panel as its single argument. Because the
            // name is a string, renaming the coroutine method will not fail to compile.
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 0 && cardColor == 0 && outCardColor == 2)//小皇帝投篮
        {
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“投篮”牌";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";

            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                // Clip index 14 here matches the 0/0/1 branch, and both pair it with card music
                // 18.
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[14];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(18);
            }
            // The coroutine target is the panel ShowMessage, not its text child of the same name
            // that was just filled in.
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 0 && cardColor == 0 && outCardColor == 1)//加嫂开始投篮
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[14];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(18);
            }
            // Only Player1's count changes in this case. The other players' labels keep whatever
            // an earlier step left there.
            Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "3";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "加嫂使用空中接力进行投篮";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 1 && cardColor == 0 && outCardColor == 2)//小皇帝传球
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[6];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(0);
            }
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对加嫂使用“传球”牌";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").gameObject.SetActive(true);
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 2 && cardColor == 0 && outCardColor == 2)//小皇帝进攻
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[9];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(8);
            }
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对大鸟使用“进攻”牌";
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 3 && cardColor == 0 && outCardColor == 2)//小皇帝加速
        {
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“加速”牌进行加速";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            // Player2 is marked as having broken free and Player5 as having lost the player they
            // were guarding. Only Player2's state label is then passed to the coroutine.
            Main.Find("Game/Player2/State").GetComponent<Text>().text = "摆脱盯防";
            Main.Find("Game/Player5/State").GetComponent<Text>().text = "失去盯防";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Player2/State"));
            // The hit rate is a fixed display string. Nothing in this method computes it.
            Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "60%";
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.PlayCardMusic(4);
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[5];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
            }
        }
        else if (cardName == 3 && cardColor == 1 && outCardColor == 2)//小皇帝位移
        {
            // This variant of the 3 card also relocates Player2, unlike the 3/0/2 case, which
            // changes only state and hit rate.
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“加速”牌进行位移";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/State").GetComponent<Text>().text = "摆脱盯防";
            Main.Find("Game/Player5/State").GetComponent<Text>().text = "失去盯防";
            Main.Find("Game/Player2/CurrentRegion").GetComponent<Text>().text = "禁区";
            // Sets localPosition, so the PosImposeAreaLeftPlayer2 field is read relative to
            // Player2's parent, not in world space.
            Main.Find("Game/Player2").transform.localPosition = PosImposeAreaLeftPlayer2;
            // The animation is applied to the region label just set to the restricted area, rather
            // than to Player2's state label.
            StartCoroutine("BigAndSmall5", Main.Find("Game/Player2/CurrentRegion"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[16];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(28);
            }
        }
        else if (cardName == 4 && cardColor == 0 && outCardColor == 2)//小皇帝推开
        {
            // Plays only card music 24. It changes no labels, so the message stays visible from
            // the activation at the top with whatever text it already had.
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.PlayCardMusic(24);
            }
        }
        else if (cardName == 4 && cardColor == 0 && outCardColor == 1) //加嫂出卡位
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.PlayCardMusic(10);
            }
            // Player1's Flame child is switched on here and is not switched off in this method.
            // The 8/1/2 case later turns Player1's flame on and Player6's off.
            Main.Find("Game/Player1/Flame").gameObject.SetActive(true);
            Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "加嫂使用“卡位”牌争抢篮板球";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 5 && cardColor == 1 && outCardColor == 1) //加嫂跳跃争抢篮板球
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[14];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(16);
            }
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "加嫂使用“跳跃”牌争抢篮板球";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Player1/Flame").gameObject.SetActive(true);
        }
        else if (cardName == 5 && cardColor == 0 && outCardColor == 1) //加嫂使用跳跃进行空中接力
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[14];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(16);
            }
            Main.Find("Game/Player1/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Player1/HitRate").GetComponent<Text>().text = "80%";
            // Started by name with no argument, alongside the message and hit-rate animations, so
            // several coroutines run together.
            StartCoroutine("OutCard_JunKun");
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "加嫂使用“跳跃”牌进行空中接力";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            // Reuses the root found above. It adds skill music 28 on top of the card music already
            // started in this branch.
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.PlaySkillMusic(28);
            }
            // Writes to the Chapter4 message plan rather than the Game subtree, so this case also
            // drives the chapter overlay.
            Main.Find("Chapter4/MsgPlan/UserImage").gameObject.SetActive(true);
            // Takes entry 30 of the UserLight sprite array, which must hold at least 31 sprites.
            // An opaque white colour shows the sprite's own colours at full alpha.
            Main.Find("Chapter4/MsgPlan/UserImage").GetComponent<Image>().sprite = UserLight[30];
            Main.Find("Chapter4/MsgPlan/UserImage").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            // Receives the GameObject rather than the Transform, unlike the BigAndSmall calls.
            StartCoroutine("HiddenUserImage", Main.Find("Chapter4/MsgPlan/UserImage").gameObject);//隐藏一开始的图片
            // Uses BigAndSmall3 rather than BigAndSmall5, applied to the hit rate that was just
            // raised to 80%.
            StartCoroutine("BigAndSmall3", Main.Find("Game/Player1/HitRate"));
        }
        else if (cardName == 6 && cardColor == 0 && outCardColor == 2) //小皇帝对大鸟使用抢断
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[10];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(12);
            }
            // The fields are set before PassBallEffect so that they already hold the new ball
            // positions when it is called. The values 5 and 2 match the Player5 and Player2 node
            // suffixes used in this method.
            lastBall = 5;
            currentBall = 2;
            // Both fields are passed in, together with a constant 1. The 6/1/2 case below does the
            // same thing with lastBall 6.
            PassBallEffect(lastBall, currentBall, 1);
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“抢断”牌对大鸟进行抢断";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 6 && cardColor == 1 && outCardColor == 2) //大鸟对小皇帝使用抢断
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[10];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(12);
            }
            // Differs from the 6/0/2 case only in the starting holder, 6 instead of 5. The sounds
            // and message text are the same.
            lastBall = 6;
            currentBall = 2;
            PassBallEffect(lastBall, currentBall, 1);
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“抢断”牌对大鸟进行抢断";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
        }
        else if (cardName == 7 && cardColor == 2 && outCardColor == 2) //小皇帝摆脱盯防
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[6];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(6);
            }
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“假动作”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            // Loads a card prefab from Resources and instantiates a copy. The cast assumes the
            // asset at that path is a GameObject prefab.
            GameObject a1 = (GameObject)Resources.Load("Cards/Card_2_0"); ;
            GameObject xuanzhong2_Card = Instantiate(a1);
            // Vector2 converts implicitly to Vector3 with z set to 0, so a uniform
            // myselfCardFixSize is applied to x and y only.
            xuanzhong2_Card.transform.localScale = Vector2.one * myselfCardFixSize;
            xuanzhong2_Card.GetComponent<Image>().sprite = UserOutCardColor[3];
            xuanzhong2_Card.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            // Passing false keeps the card's local position, rotation and scale as set. The card
            // becomes the last child of CardList. If the row was empty before this branch, this
            // new card is the first child and is the one the tail removes.
            xuanzhong2_Card.transform.SetParent(CardList, false);
        }
        else if (cardName == 7 && cardColor == 1 && outCardColor == 2) //大鸟摆脱盯防
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[6];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(6);
            }
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“假动作”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            // Same steps as the 7/2/2 case, but with the Card_1_0 prefab. The two cases also
            // differ in the cardColor and prefab index.
            GameObject a1 = (GameObject)Resources.Load("Cards/Card_1_0"); ;
            GameObject xuanzhong2_Card = Instantiate(a1);
            xuanzhong2_Card.transform.localScale = Vector2.one * myselfCardFixSize;
            xuanzhong2_Card.GetComponent<Image>().sprite = UserOutCardColor[3];
            xuanzhong2_Card.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            xuanzhong2_Card.transform.SetParent(CardList, false);
        }
        else if (cardName == 7 && cardColor == 0 && outCardColor == 2) //加嫂摆脱盯防
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[6];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(6);
            }
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“假动作”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/State").GetComponent<Text>().text = "摆脱盯防";
            Main.Find("Game/Player5/State").GetComponent<Text>().text = "失去盯防";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Player2/State"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Player2/HitRate").GetComponent<Text>().text = "60%";
            // This variant of the 7 card also updates Player2 and Player5 states and Player2's hit
            // rate before adding the Card_0_0 prefab to the hand.
            GameObject a1 = (GameObject)Resources.Load("Cards/Card_0_0"); ;
            GameObject xuanzhong2_Card = Instantiate(a1);
            xuanzhong2_Card.transform.localScale = Vector2.one * myselfCardFixSize;
            xuanzhong2_Card.GetComponent<Image>().sprite = UserOutCardColor[3];
            xuanzhong2_Card.transform.Find("Image").GetComponent<Image>().sprite = UserOutCardColor_kuang[3];
            xuanzhong2_Card.transform.SetParent(CardList, false);
        }
        else if (cardName == 8 && cardColor == 2 && outCardColor == 2) //小皇帝失误
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[13];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(14);
            }
            // Both Player2's and Player6's counts are set to 4, because the card is played in
            // response to Player6's move.
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对威少的“进攻”使用“失误”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Player6/CardNumber").GetComponent<Text>().text = "4";
            // Uses the same "3" source as above, so clip 18 takes the place of clip 13 set a few
            // lines earlier in the same call.
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[18];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
            }
        }
        else if (cardName == 8 && cardColor == 1 && outCardColor == 2) //小皇帝失误
        {
           
                // In this case the Music component is read straight from Root, without the null
                // branch the other cases use.
                Music Music = GameObject.Find("Root").GetComponent<Music>();
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[18];
                Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
                Music.PlayCardMusic(14);
           
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对威少的“传球”使用“失误”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            // The flame moves from Player6 to Player1 before the ball moves from 6 to 1, so the
            // highlight and the ball end on the same player.
            Main.Find("Game/Player1/Flame").gameObject.SetActive(true);
            Main.Find("Game/Player6/Flame").gameObject.SetActive(false);
            lastBall = 6;
            currentBall = 1;
            PassBallEffect(lastBall, currentBall, 1);
            //协助移位
            Main.Find("Game/Player1/State").GetComponent<Text>().text = "摆脱盯防";
            // Player1 is freed, Player4 loses the player they were guarding and Player1's hit rate
            // becomes 80%. Only Player1's state label is animated.
            Main.Find("Game/Player4/State").GetComponent<Text>().text = "失去盯防";
            Main.Find("Game/Player1/HitRate").GetComponent<Text>().text = "80%";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Player1/State"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Player6/CardNumber").GetComponent<Text>().text = "4";

        }
        else if (cardName == 8 && cardColor == 0 && outCardColor == 2) //加嫂声音失误
        {
            GameObject root = GameObject.Find("Root");
            // Looks Root up a second time instead of using the root variable from the previous
            // line.
            Music Music = GameObject.Find("Root").GetComponent<Music>();
            Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().clip = Music.EffectMusic[18];
            Music.EffectObj.transform.Find("3").GetComponent<AudioSource>().Play();
            Music.PlayCardMusic(14);
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝对威少的“投篮”使用“失误”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            Main.Find("Game/Player6/CardNumber").GetComponent<Text>().text = "4";
        }
        else if (cardName == 8 && cardColor == 3 && outCardColor == 2) //小皇帝弃“失误”牌
        {
            // Only updates the message and Player2's count. It plays no sound and moves no ball.
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝弃掉“失误”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
        }
        else if (cardName == 9 && cardColor == 0 && outCardColor == 2) //小皇帝战术犯规
        {
            GameObject root = GameObject.Find("Root");
            if (root != null)
            {
                Music Music = root.GetComponent<Music>();
                Music.PlayCardMusic(20);
            }
            Main.Find("Game/Midle/ShowMessage/ShowMessage").GetComponent<Text>().text = "小皇帝使用“战术犯规”牌";
            StartCoroutine("BigAndSmall5", Main.Find("Game/Midle/ShowMessage"));
            Main.Find("Game/Player2/CardNumber").GetComponent<Text>().text = "4";
            Music Music1 = GameObject.Find("Root").GetComponent<Music>();
        }
        //删除之前沾满出牌框的出的牌
        Main.Find("Game/Midle/SystemHint").gameObject.SetActive(false);
        // Runs after every branch, matched or not. It receives the same three card values, a
        // constant 1 and HeadId.
        ShowOutCard4(cardName, cardColor, outCardColor, 1, HeadId);
        // Only the first child is handled. It is moved under Main, so it leaves CardList before
        // the layout loop below counts the row. The break after the single move stops the loop
        // from continuing over children it has just changed.
        foreach (Transform xuanzhong in CardList)
        {
            xuanzhong.SetParent(Main, false);
            xuanzhong.gameObject.SetActive(false);
            StartCoroutine("DeleteCard", xuanzhong);
            // Hidden at once, handed to DeleteCard, and destroyed two seconds later, so the
            // coroutine has that long to use it.
            Destroy(xuanzhong.gameObject, 2f);
            break;
        }
        //重新显示出牌不纺填充满后挪位置
        int xh = 0;
        // xh is the card's index among the children left after the removal, from left to right in
        // sibling order.
        foreach (Transform xuanzhong in CardList)
        {
            // Screen.width / 1334f scales pixel offsets from a 1334-wide layout. The step is 780/7
            // ≈ 111.43 per card at scale 1. For example, with width 1334, the card with xh = 2
            // sits myselfCardDistance + 222.86 to the right of the row's origin. With width 667,
            // every offset is halved.
            xuanzhong.transform.position = new Vector3(CardList.transform.position.x + myselfCardDistance * (Screen.width / 1334f) + 780f * (Screen.width / 1334f) / 7f * xh, CardList.transform.position.y, CardList.transform.position.z);
            xh++;
        }
        // Increments the shared step counter once per call, whichever branch ran, including when
        // none matched.
        StepVal++;
        // The string overload only stops coroutines that were started with the string name
        // HandUpAndDown.
        StopCoroutine("HandUpAndDown");
    }
}
