/*
 * Drives the match screen's per-frame timers and fills the pre-match panels from server messages.
 * Update treats Time1List to Time6List, TimeGameOverList and CallBallButtonList as queues that
 * lose one value per frame: the front value is shown or tested, then removed, so a list of N
 * values lasts N frames. When a seat's countdown reaches zero or below, Update closes that seat's
 * turn controls, lowers and unhooks the local hand, and counts the local player's timeouts toward
 * Trusteeship. ShowStartPanel and RoleInfoBack read ProtocolBytes fields in a fixed order through
 * one shared offset. ShowStartPanel then starts ShowStartPanleMove to animate the VS mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class GameLayout : PanelBase
{
    /// <summary>
    /// Runs every frame. The eight list blocks are independent of each other, and each one runs
    /// only while its list is non-empty. ClearMySelfCardTimer counts down in seconds of real frame
    /// time, separately from the lists, which count frames.
    /// </summary>
    public override void Update()
    {
        ClearMySelfCardTimer -= Time.deltaTime;
        // Seat 1's turn timer. While slider1 is visible, the front value drives it. A front value
        // at or below zero means the turn has run out.
        if (Time1List.Count > 0)
        {
            if (slider1.IsActive())
            {
                slider1.value = Time1List[0];
            }
            // Expiry is handled in two parts. The inner branch runs only while slider1 is still
            // active, and it hides slider1, so that part and the timeout count happen once per
            // expiry. The greying, selection cleanup and ChangeUserClick(1) that follow run on
            // every frame whose front value is at or below zero.
            if (Time1List[0] <= 0)
            {
                if (slider1.IsActive())
                {
                    slider1.gameObject.SetActive(false);
                    SystemHint.gameObject.SetActive(false);
                    UnavailableCardHint.gameObject.SetActive(false);
                    foreach (Transform temp in MySelfCard)
                    {
                        // A card raised above MoveHeigth is lowered by a step scaled to screen
                        // width, 20 * Screen.width / 1334. That is 20 units on a 1334-pixel-wide
                        // screen and 40 on a 2668-pixel one. Cards at or below the line stay where
                        // they are.
                        if (temp.transform.position.y > MoveHeigth)
                        {
                            temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y - 20 * (Screen.width / 1334f), temp.transform.position.z);
                        }
                        // The buttons stay interactable but lose every click handler, so no card
                        // action left over from the expired turn can fire.
                        temp.GetComponent<Button>().interactable = true;
                        temp.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                    // The local player is charged with this timeout only when the Player1 seat
                    // shows the local user name, because the i == 1 test ties this loop to seat
                    // 1's timer. overtimeCount is shared by all six seat blocks. When it reaches
                    // 3, Trusteeship runs and the count starts again from zero, so a third charged
                    // timeout switches to Trusteeship.
                    for (int i = 1; i < 7; i++)
                    {
                        string Str = string.Format("Player{0}", i);
                        string MyUserName = Main.Find(Str).Find("name/UserName").GetComponent<Text>().text;
                        if (MyUserName == data.MyUser.userName && i == 1)
                        {
                            overtimeCount++;
                            if (overtimeCount >= 3)
                            {
                                Trusteeship();
                                overtimeCount = 0;
                            }
                        }
                    }
                }
                foreach (Transform temp in MySelfCard)
                {
                    // Every card name in the hand is dimmed to grey, 0.68 on each colour channel,
                    // once the turn is over.
                    temp.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }

                // GameObject.Find returns one match per call, so this loop removes up to six
                // objects named mySelect(Clone), one on each pass. DestroyImmediate removes each
                // object before the next Find. A deferred Destroy would leave the same object to
                // be found again in the same frame.
                for (int i = 1; i < 7; i++)
                {
                    string Str = string.Format("Player{0}", i);
                    GameObject Main = GameObject.Find("mySelect(Clone)");
                    if (Main != null)
                    {
                        GameObject.DestroyImmediate(Main);
                    }

                }
                // The other player's cards are hidden first, then each child is passed to the
                // DeleteCard coroutine. The coroutine is started by its name as a string, so
                // renaming DeleteCard breaks this call without a compile error.
                OtherSelfCard.gameObject.SetActive(false);
                foreach (Transform Temp in OtherSelfCard)
                {
                    StartCoroutine("DeleteCard", Temp);
                }
                // The Yes button on SystemHint is re-enabled. ChangeUserClick always receives 1
                // here, whichever seat expired.
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                ChangeUserClick(1);
            }

            // Exactly one value is removed each frame, whether or not the timer expired.
            if (Time1List.Count > 0)
            {
                Time1List.RemoveAt(0);
            }

            // Only the seat-1 block restores SystemHintGroup to full opacity. It does so on every
            // frame that Time1List is non-empty and UnavailableCardHint is hidden.
            if (!UnavailableCardHint.gameObject.activeSelf)
            {
                SystemHintGroup.alpha = 1;
            }

        }

        // Seat 2 repeats the seat-1 steps with slider2 and Time2List. It does not touch
        // SystemHintGroup.
        if (Time2List.Count > 0)
        {
            if (slider2.IsActive())
            {

                slider2.value = Time2List[0];

            }
            if (Time2List[0] <= 0)
            {
                if (slider2.IsActive())
                {
                    slider2.gameObject.SetActive(false);
                    SystemHint.gameObject.SetActive(false);
                    UnavailableCardHint.gameObject.SetActive(false);
                    foreach (Transform temp in MySelfCard)
                    {
                        if (temp.transform.position.y > MoveHeigth)
                        {
                            temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y - 20 * (Screen.width / 1334f), temp.transform.position.z);
                        }
                        temp.GetComponent<Button>().interactable = true;
                        temp.GetComponent<Button>().onClick.RemoveAllListeners();
                    }

                    for (int i = 1; i < 7; i++)
                    {
                        string Str = string.Format("Player{0}", i);
                        string MyUserName = Main.Find(Str).Find("name/UserName").GetComponent<Text>().text;
                        // This timeout is charged to the local player when the Player2 seat shows
                        // the local user name.
                        if (MyUserName == data.MyUser.userName && i == 2)
                        {
                            overtimeCount++;
                            if (overtimeCount >= 3)
                            {
                                Trusteeship();
                                overtimeCount = 0;
                            }
                        }
                    }
                }

                foreach (Transform temp in MySelfCard)
                {
                    temp.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }

                for (int i = 1; i < 7; i++)
                {
                    string Str = string.Format("Player{0}", i);
                    GameObject Main = GameObject.Find("mySelect(Clone)");

                    if (Main != null)
                    {
                        GameObject.DestroyImmediate(Main);
                    }

                }
                OtherSelfCard.gameObject.SetActive(false);
                foreach (Transform Temp in OtherSelfCard)
                {
                    StartCoroutine("DeleteCard", Temp);
                }
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                ChangeUserClick(1);
            }
            if (Time2List.Count > 0)
            {
                Time2List.RemoveAt(0);
            }
        }

        // Seat 3 repeats the same steps with slider3 and Time3List.
        if (Time3List.Count > 0)
        {
            if (slider3.IsActive())
            {
                slider3.value = Time3List[0];

            }
            if (Time3List[0] <= 0)
            {
                if (slider3.IsActive())
                {
                    slider3.gameObject.SetActive(false);
                    SystemHint.gameObject.SetActive(false);
                    UnavailableCardHint.gameObject.SetActive(false);
                    foreach (Transform temp in MySelfCard)
                    {
                        if (temp.transform.position.y > MoveHeigth)
                        {
                            temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y - 20 * (Screen.width / 1334f), temp.transform.position.z);
                        }

                        temp.GetComponent<Button>().interactable = true;
                        temp.GetComponent<Button>().onClick.RemoveAllListeners();
                    }

                    for (int i = 1; i < 7; i++)
                    {
                        string Str = string.Format("Player{0}", i);
                        string MyUserName = Main.Find(Str).Find("name/UserName").GetComponent<Text>().text;
                        // This timeout is charged when the Player3 seat shows the local user name.
                        if (MyUserName == data.MyUser.userName && i == 3)
                        {
                            overtimeCount++;
                            if (overtimeCount >= 3)
                            {
                                Trusteeship();
                                overtimeCount = 0;
                            }
                        }
                    }

                }
                foreach (Transform temp in MySelfCard)
                {
                    temp.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }

                for (int i = 1; i < 7; i++)
                {
                    string Str = string.Format("Player{0}", i);
                    GameObject Main = GameObject.Find("mySelect(Clone)");

                    if (Main != null)
                    {
                        GameObject.DestroyImmediate(Main);
                    }

                }
                OtherSelfCard.gameObject.SetActive(false);
                foreach (Transform Temp in OtherSelfCard)
                {
                    StartCoroutine("DeleteCard", Temp);
                }

                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                ChangeUserClick(1);
            }
            if (Time3List.Count > 0)
            {
                Time3List.RemoveAt(0);
            }
        }

        // Seat 4 repeats the same steps with slider4 and Time4List.
        if (Time4List.Count > 0)
        {
            if (slider4.IsActive())
            {
                slider4.value = Time4List[0];

            }
            if (Time4List[0] <= 0)
            {
                if (slider4.IsActive())
                {

                    slider4.gameObject.SetActive(false);
                    SystemHint.gameObject.SetActive(false);
                    UnavailableCardHint.gameObject.SetActive(false);
                    foreach (Transform temp in MySelfCard)
                    {
                        if (temp.transform.position.y > MoveHeigth)
                        {
                            temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y - 20 * (Screen.width / 1334f), temp.transform.position.z);
                        }
                        temp.GetComponent<Button>().interactable = true;
                        temp.GetComponent<Button>().onClick.RemoveAllListeners();
                    }

                    for (int i = 1; i < 7; i++)
                    {
                        string Str = string.Format("Player{0}", i);
                        string MyUserName = Main.Find(Str).Find("name/UserName").GetComponent<Text>().text;
                        // This timeout is charged when the Player4 seat shows the local user name.
                        if (MyUserName == data.MyUser.userName && i == 4)
                        {
                            overtimeCount++;
                            if (overtimeCount >= 3)
                            {
                                Trusteeship();
                                overtimeCount = 0;
                            }
                        }
                    }

                }

                foreach (Transform temp in MySelfCard)
                {
                    temp.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }

                for (int i = 1; i < 7; i++)
                {
                    string Str = string.Format("Player{0}", i);
                    GameObject Main = GameObject.Find("mySelect(Clone)");

                    if (Main != null)
                    {
                        GameObject.DestroyImmediate(Main);
                    }

                }

                OtherSelfCard.gameObject.SetActive(false);
                foreach (Transform Temp in OtherSelfCard)
                {
                    StartCoroutine("DeleteCard", Temp);
                }
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                ChangeUserClick(1);
            }
            if (Time4List.Count > 0)
            {
                Time4List.RemoveAt(0);
            }
        }

        // Seat 5 repeats the same steps with slider5 and Time5List.
        if (Time5List.Count > 0)
        {
            if (slider5.IsActive())
            {
                slider5.value = Time5List[0];

            }
            if (Time5List[0] <= 0)
            {
                if (slider5.IsActive())
                {
                    slider5.gameObject.SetActive(false);
                    SystemHint.gameObject.SetActive(false);
                    UnavailableCardHint.gameObject.SetActive(false);
                    foreach (Transform temp in MySelfCard)
                    {
                        if (temp.transform.position.y > MoveHeigth)
                        {
                            temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y - 20 * (Screen.width / 1334f), temp.transform.position.z);
                        }
                        temp.GetComponent<Button>().interactable = true;
                        temp.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                    for (int i = 1; i < 7; i++)
                    {
                        string Str = string.Format("Player{0}", i);
                        string MyUserName = Main.Find(Str).Find("name/UserName").GetComponent<Text>().text;
                        // This timeout is charged when the Player5 seat shows the local user name.
                        if (MyUserName == data.MyUser.userName && i == 5)
                        {
                            overtimeCount++;
                            if (overtimeCount >= 3)
                            {
                                Trusteeship();
                                overtimeCount = 0;
                            }
                        }
                    }
                }
                foreach (Transform temp in MySelfCard)
                {
                    temp.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }

                for (int i = 1; i < 7; i++)
                {
                    string Str = string.Format("Player{0}", i);
                    GameObject Main = GameObject.Find("mySelect(Clone)");

                    if (Main != null)
                    {
                        GameObject.DestroyImmediate(Main);
                    }

                }

                OtherSelfCard.gameObject.SetActive(false);
                foreach (Transform Temp in OtherSelfCard)
                {
                    StartCoroutine("DeleteCard", Temp);
                }
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                ChangeUserClick(1);
            }
            if (Time5List.Count > 0)
            {
                Time5List.RemoveAt(0);
            }
        }

        // Seat 6 repeats the same steps with slider6 and Time6List.
        if (Time6List.Count > 0)
        {
            if (slider6.IsActive())
            {
                slider6.value = Time6List[0];

            }
            if (Time6List[0] <= 0)
            {
                if (slider6.IsActive())
                {
                    slider6.gameObject.SetActive(false);
                    SystemHint.gameObject.SetActive(false);
                    UnavailableCardHint.gameObject.SetActive(false);
                    foreach (Transform temp in MySelfCard)
                    {
                        if (temp.transform.position.y > MoveHeigth)
                        {
                            temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y - 20 * (Screen.width / 1334f), temp.transform.position.z);
                        }

                        temp.GetComponent<Button>().interactable = true;
                        temp.GetComponent<Button>().onClick.RemoveAllListeners();
                    }
                    for (int i = 1; i < 7; i++)
                    {
                        string Str = string.Format("Player{0}", i);
                        string MyUserName = Main.Find(Str).Find("name/UserName").GetComponent<Text>().text;
                        // This timeout is charged when the Player6 seat shows the local user name.
                        if (MyUserName == data.MyUser.userName && i == 6)
                        {
                            overtimeCount++;
                            if (overtimeCount >= 3)
                            {
                                Trusteeship();
                                overtimeCount = 0;
                            }
                        }
                    }
                }
                foreach (Transform temp in MySelfCard)
                {
                    temp.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                }
                for (int i = 1; i < 7; i++)
                {
                    string Str = string.Format("Player{0}", i);
                    GameObject Main = GameObject.Find("mySelect(Clone)");

                    if (Main != null)
                    {
                        GameObject.DestroyImmediate(Main);
                    }

                }

                OtherSelfCard.gameObject.SetActive(false);
                foreach (Transform Temp in OtherSelfCard)
                {
                    StartCoroutine("DeleteCard", Temp);
                }
                SystemHint.transform.Find("Yes").GetComponent<Button>().interactable = true;
                ChangeUserClick(1);
            }
            if (Time6List.Count > 0)
            {
                Time6List.RemoveAt(0);
            }
        }

        // Match-end countdown. The first frame whose front value is at or below zero opens the
        // settlement screen. OpenSettlementCanvas runs again for every further non-positive value
        // still in the list.
        if (TimeGameOverList.Count > 0)
        {
            if (TimeGameOverList[0] <= 0)
            {
                OpenSettlementCanvas();
            }
            if (TimeGameOverList.Count > 0)
            {
                TimeGameOverList.RemoveAt(0);
            }
        }

        // Call-ball button state, refreshed on each frame whose front value is at or below zero.
        if (CallBallButtonList.Count > 0)
        {
            if (CallBallButtonList[0] <= 0)
            {

                // Counts hand cards whose sixth name character is 0 or 1. int.TryParse sets
                // CardValue to 0 when that character is not a digit, so such cards are counted as
                // well. A card name shorter than six characters throws here.
                int HowbigCount = 0;
                foreach (Transform temp in MySelfCard)
                {
                    string CardValueStr = temp.name[5].ToString();
                    int CardValue = 0;
                    int.TryParse(CardValueStr, out CardValue);
                    if (CardValue == 0 || CardValue == 1)
                    {
                        HowbigCount++;
                    }
                }

                // UserTeam takes the team of the last of the first six entries whose HoldBallStart
                // is 0, because the loop does not break. It stays 0 when no entry matches.
                // UserInfoList must hold at least six entries.
                int UserTeam = 0;
                for (int i = 0; i < 6; i++)
                {
                    if (data.matcRoom.UserInfoList[i].HoldBallStart == 0)
                    {
                        UserTeam = data.matcRoom.UserInfoList[i].Team;
                    }
                }
                // The button is recoloured only when that team equals data.MyTeam. Otherwise its
                // colour is left as it was.
                if (UserTeam == data.MyTeam)
                {
                    // With no cards valued 0 or 1, the button is dimmed to half alpha.
                    if (HowbigCount == 0)
                    {
                        CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    }
                    else
                    {
                        CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        // The button is dimmed again if the local user's own entry has
                        // HoldBallStart 0. For example, with two qualifying cards and the local
                        // user as that entry, the button ends at alpha 0.5, not 1.
                        for (int i = 0; i < 6; i++)
                        {
                            if (data.matcRoom.UserInfoList[i].HoldBallStart == 0 && data.matcRoom.UserInfoList[i].ID == data.MyUser.ID)
                            {
                                CallBall.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                                break;
                            }
                        }
                    }
                }

            }
            if (CallBallButtonList.Count > 0)
            {
                CallBallButtonList.RemoveAt(0);
            }
        }
    }


    /// <summary>
    /// 显示对房间Information界面Layout显示
    /// </summary>
    public void ShowStartPanel(ProtocolBase protoBase)
    {
        // The message is read in order through one shared offset: protocol name, RageLevel, a
        // count, then ID, RoleId and Team for each player. The name and RageLevel are read only to
        // move the offset past them.
        List<int> LeftList = new List<int>();
        List<int> RightList = new List<int>();
        int MySaveRole = 0;

        int start = 0;
        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        int RageLevel = proto.GetInt(start, ref start);
        int Count = proto.GetInt(start, ref start);
        for (int i = 0; i < Count; i++)
        {
            int ID = proto.GetInt(start, ref start);
            int RoleId = proto.GetInt(start, ref start);
            int Team = proto.GetInt(start, ref start);
            // Team 1 goes to LeftList, and any other team value goes to RightList. MySaveRole
            // records the local user's team.
            if (Team == 1)
            {
                LeftList.Add(RoleId);
            }
            else
            {
                RightList.Add(RoleId);
            }
            if (ID == data.MyUser.ID)
            {
                MySaveRole = Team;
            }
        }
        Transform Temp;
        // Nothing is shown when Main has no StartGame child.
        Temp = Main.Find("StartGame");
        if (Temp != null)
        {
            Temp.gameObject.SetActive(true);


            trumpet.gameObject.SetActive(true);
            // The local player's team always fills slots from User1 upward, and the other team
            // fills slots from User4 upward. LeftCount and RightCount are the next slot numbers,
            // and each advances only when its slot has an Image.
            int LeftCount = 1;
            int RightCount = 4;

            // Both role lists pass through IntSolt before any slot is filled, so slot order
            // follows the lists as IntSolt leaves them.
            IntSolt(LeftList);
            IntSolt(RightList);


            // RoleId is 1-based, so a RoleId of 3 shows NoLightRoleCardImg[2]. If the local ID is
            // absent from the message, MySaveRole stays 0 and neither branch runs, so the panel
            // opens with its slot images unchanged.
            if (MySaveRole == 1)
            {
                foreach (int temp in LeftList)
                {
                    string Str1 = string.Format("User{0}/UseImg", LeftCount);
                    Image Image = Temp.Find(Str1).GetComponent<Image>();

                    if (Image != null)
                    {
                        Image.sprite = NoLightRoleCardImg[temp - 1];
                        LeftCount++;
                    }
                }
                foreach (int temp in RightList)
                {
                    string Str2 = string.Format("User{0}/UseImg", RightCount);
                    Image Image = Temp.Find(Str2).GetComponent<Image>();
                    if (Image != null)
                    {
                        Image.sprite = NoLightRoleCardImg[temp - 1];
                        RightCount++;
                    }
                }
            }
            // For team 2 the lists swap places, so RightList fills User1 upward and LeftList fills
            // User4 upward.
            if (MySaveRole == 2)
            {
                foreach (int temp in RightList)
                {
                    string Str1 = string.Format("User{0}/UseImg", LeftCount);
                    Image Image = Temp.Find(Str1).GetComponent<Image>();

                    if (Image != null)
                    {
                        Image.sprite = NoLightRoleCardImg[temp - 1];
                        LeftCount++;
                    }
                }
                foreach (int temp in LeftList)
                {
                    string Str2 = string.Format("User{0}/UseImg", RightCount);
                    Image Image = Temp.Find(Str2).GetComponent<Image>();
                    if (Image != null)
                    {
                        Image.sprite = NoLightRoleCardImg[temp - 1];
                        RightCount++;
                    }
                }
            }
            // ShowStartPanleMove is started by its name as a string, so the method name must match
            // this string exactly.
            StartCoroutine("ShowStartPanleMove", Temp);
        }
    }


    /// <summary>
    /// Reads the room type and a list of player records, and copies each record into
    /// data.matcRoom.UserInfoList. The fields must be read in the wire order below, which puts
    /// HeadImg before Postion, even though the stores that follow assign Postion first.
    /// </summary>
    public void RoleInfoBack(ProtocolBase protoBase)
    {
        int start = 0;

        ProtocolBytes proto = (ProtocolBytes)protoBase;
        string protoName = proto.GetString(start, ref start);
        // RageLevel is read only to move the offset to RoomType.
        int RageLevel = proto.GetInt(start, ref start);

        int RoomType = proto.GetInt(start, ref start);
        data.matcRoom.RoomType = RoomType;
        int Count = proto.GetInt(start, ref start);
        for (int i = 0; i < Count; i++)
        {
            //ID
            int ID = proto.GetInt(start, ref start);
            //玩家名称
            string Name = proto.GetString(start, ref start);
            //VIP等级
            int VipLevel = proto.GetInt(start, ref start);
            //等级
            int Level = proto.GetInt(start, ref start);
            //排位积分
            int ArenaScore = proto.GetInt(start, ref start);
            //胜
            int Win = proto.GetInt(start, ref start);
            //逃
            int Flee = proto.GetInt(start, ref start);
            //总
            int Total = proto.GetInt(start, ref start);
            //头像
            int HeadImg = proto.GetInt(start, ref start);
            //位置
            int Postion = proto.GetInt(start, ref start);
            // Postion is 1-based, so a player at Postion 1 is written to UserInfoList[0]. Entries
            // for players missing from the message keep their earlier values. A Postion of 0 or
            // one beyond the list's size throws.
            data.matcRoom.UserInfoList[Postion - 1].ID = ID;
            data.matcRoom.UserInfoList[Postion - 1].userName = Name;
            data.matcRoom.UserInfoList[Postion - 1].VIPLevel = VipLevel;
            data.matcRoom.UserInfoList[Postion - 1].Level = Level;
            data.matcRoom.UserInfoList[Postion - 1].ArenaScore = ArenaScore;
            data.matcRoom.UserInfoList[Postion - 1].Win = Win;
            data.matcRoom.UserInfoList[Postion - 1].Flee = Flee;
            data.matcRoom.UserInfoList[Postion - 1].Total = Total;
            data.matcRoom.UserInfoList[Postion - 1].Postion = Postion;
            data.matcRoom.UserInfoList[Postion - 1].HeadImg = HeadImg;

        }
    }


    /// <summary>
    /// Writes the minute and second strings from gameTime into the Time/min and Time/scen labels.
    /// Both children must exist under Main.
    /// </summary>
    void showtime()
    {
        Text Minutes = Main.Find("Time/min").GetComponent<Text>();
        Text Second = Main.Find("Time/scen").GetComponent<Text>();
        Minutes.text = gameTime.GetMin();
        Second.text = gameTime.GetScen();
    }

    /// <summary>
    /// Shows the VS mark and pulses its scale: 1.5 at the start, 1.0 after 0.5 s, 1.5 after 1 s,
    /// then 1.0 after 1.5 s, where it stays. The VS child must exist under the given transform.
    /// </summary>
    IEnumerator ShowStartPanleMove(Transform obj)
    {
        Transform Vs = obj.Find("VS");
        Vs.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        Vs.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        Vs.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(0.5f);
        Vs.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        yield return new WaitForSeconds(0.5f);
        Vs.localScale = new Vector3(1f, 1f, 1f);
    }
}
