/*
 * Prepares the hand for a combined card play: it finds the local player's Region, lowers any
 * raised cards, and then, for Region 3, 2 or 1, walks MySelfCard to raise the first cards that fit
 * each required slot while wiring every eligible card to FEIYUEGUANLAN_CardClick. Cards that fit
 * no slot are greyed and go back to the ordinary CardOnClick handler. Each card's role is read
 * from two single digits in its name, at index 5 and index 7. For those regions the SystemHint
 * panel is shown, and its Yes button is bound to GuanlanOK only when the automatic pick already
 * fills the quota. Its No button is rebound to Skill_NO_Button on every call, and the return value
 * tells the caller whether the quota was met.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
public partial class GameLayout : PanelBase {
    /// <summary>
    /// Parameter only affects the tail: any value other than 1 also fades the Guanlan image to half
    /// alpha. Returns true only when the automatic pick for the player's Region exactly meets that
    /// region's quota, and false otherwise, including when Region is not 1, 2 or 3.
    /// </summary>
    public bool FEIYUEGUANLAN(int Parameter) {
        bool GuanlanMusi = false;
        // Per-slot counters that cap how many cards the loop raises for each slot, while shuliangs
        // totals every raised card; only one Region branch runs, so they start at zero for it.
        int Jiasu = 0;
        int tiaoyue = 0;
        int tujizhe = 0;
        int shuliangs = 0;
        // Stays 0 if MyUser is not found among the first six seats, and then none of the branches
        // below runs.
        int Region = 0;
        for (int i = 0; i < 6; i++) {
            if (data.matcRoom.UserInfoList[i].ID == data.MyUser.ID) {
                Region = data.matcRoom.UserInfoList[i].Region;
                break;
            }
        }
        // Lowers by the same screen-scaled offset the branches add when raising, so a card raised
        // that way returns to its resting height before the new pick is made.
        foreach (Transform cardsm in MySelfCard) {
            if (cardsm.position.y > MoveHeigth) {
                // The offset scales with screen width against a 1334 baseline: at width 1334 it is
                // 20 units, at width 667 it is 10.
                cardsm.transform.position = new Vector3(cardsm.transform.position.x, cardsm.transform.position.y - 20f * (Screen.width / 1334f), cardsm.transform.position.z);
            }
        }
        // Region 3 quota: one card with CardId 0, one tiaoyue card (CardId 5 or a substitute), and
        // two with CardId 3, four raised cards in all.
        if (Region == 3) {
            foreach (Transform card in MySelfCard) {
                string cardname = card.name;
                int CardId = -1;
                char[] idChars = new char[1];
                // The card's name must be at least eight characters long, because CopyTo throws
                // ArgumentOutOfRangeException if index 5 or index 7 is past the end.
                cardname.CopyTo(5, idChars, 0, 1);
                string m = new string(idChars);
                // int.TryParse leaves 0 in its out value on failure, so a non-digit at index 5 or
                // 7 reads the same as the digit 0.
                int.TryParse(m, out CardId);
                char[] typeChars = new char[1];
                cardname.CopyTo(7, typeChars, 0, 1);
                string CardId1 = new string(typeChars);
                int Cardid2 = 0;
                int.TryParse(CardId1, out Cardid2);
                // Each card is first reset to white, interactable and listener-free, so nothing
                // from an earlier state survives before the rules below decide its role.
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                // The first matching rule wins and continue skips the rest, so rule order decides
                // the slot. Example: two cards with index-5 digit 0; the first is raised as Jiasu,
                // and the second, if its index-7 digit is 0 or 2 and tiaoyue is still 0, is raised
                // as the tiaoyue pick.
                if (CardId == 0 && Jiasu == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    Jiasu++;
                    shuliangs++;
                    // Raised picks are made non-interactable although they still receive the same
                    // listener.
                    card.GetComponent<Button>().interactable = false;
                    // The second argument, 4 here, 3 in the Region 2 branch and 2 in the Region 1
                    // branch, equals the raised-card total that branch's quota check requires.
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                    continue;
                }
                if (CardId == 5 && tiaoyue == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    tiaoyue++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                    continue;
                }
                // A card whose index-7 digit is 0 or 2 can fill an empty tiaoyue slot. Cards are
                // taken in hand order, so such a card earlier in the hand takes the slot before a
                // later CardId 5 card, which then only gets the listener.
                if (Cardid2 == 0 || Cardid2 == 2) {
                    if (tiaoyue == 0) {
                        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                        tiaoyue++;
                        shuliangs++;
                        card.GetComponent<Button>().interactable = false;
                        card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                        continue;
                    }
                }
                // Up to two CardId 3 cards are raised in this region; a CardId 3 card that
                // qualified as a tiaoyue substitute while that slot was empty was already taken
                // above.
                if (CardId == 3 && tujizhe < 2) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    tujizhe++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                    continue;
                }
                // Cards beyond the filled quotas stay down but keep the listener and stay
                // interactable.
                if (CardId == 0 && Jiasu == 1) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                    continue;
                }
                if (CardId == 5 && tiaoyue == 1) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                    continue;
                }
                if (Cardid2 == 0 || Cardid2 == 2) {
                    if (tiaoyue == 1) {
                        card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                        continue;
                    }
                }
                if (CardId == 3 && tujizhe == 2) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 4); });
                    continue;
                }
                // Every card matching none of the rules is greyed and handed back to CardOnClick.
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(() => CardOnClick(card.gameObject));
                card.GetComponent<Button>().interactable = true;
            }
            // The hint is shown whether or not the quota was reached.
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择两张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！(跳跃牌能用任意黑色非“跳跃”牌代替)";
            SystemHint.gameObject.SetActive(true);
            // Only a full pick binds Yes to GuanlanOK; otherwise Yes keeps whatever listeners it
            // already had. Example: a hand with one CardId 0, one CardId 5 and one CardId 3 card
            // gives shuliangs 3 and tujizhe 1, so this fails and the method returns false.
            if (shuliangs == 4 && Jiasu == 1 && tiaoyue == 1 && tujizhe == 2) {
                GuanlanMusi = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { GuanlanOK(); });
            }
        }
        // Region 2 quota: one CardId 0, one tiaoyue card and one CardId 3, three raised cards in
        // all.
        if (Region == 2) {
            foreach (Transform card in MySelfCard) {
                string cardname = card.name;
                int CardId = -1;
                char[] idChars = new char[1];
                cardname.CopyTo(5, idChars, 0, 1);
                string m = new string(idChars);
                int.TryParse(m, out CardId);
                char[] typeChars = new char[1];
                cardname.CopyTo(7, typeChars, 0, 1);
                string CardId1 = new string(typeChars);
                int Cardid2 = 0;
                int.TryParse(CardId1, out Cardid2);
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                if (CardId == 0 && Jiasu == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    Jiasu++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                if (CardId == 5 && tiaoyue == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    tiaoyue++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                if (Cardid2 == 0 || Cardid2 == 2) {
                    if (tiaoyue == 0) {
                        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                        tiaoyue++;
                        shuliangs++;
                        card.GetComponent<Button>().interactable = false;
                        card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                        continue;
                    }
                }
                if (CardId == 3 && tujizhe == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    tujizhe++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                if (CardId == 0 && Jiasu == 1) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                if (CardId == 5 && tiaoyue == 1) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                // A second CardId 3 card stays down with the listener once the single slot is
                // filled.
                if (CardId == 3 && tujizhe == 1) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                // Unlike Region 3, any remaining card whose index-7 digit is 0 or 2 gets the
                // listener without regard to tiaoyue, and this check comes after the CardId 3
                // checks.
                if (Cardid2 == 0 || Cardid2 == 2) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 3); });
                    continue;
                }
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(() => CardOnClick(card.gameObject));
                card.GetComponent<Button>().interactable = true;
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“加速”牌、一张“跳跃”牌和一张“投篮”牌发动灌篮！(跳跃牌能用任意黑色非“跳跃”牌代替)";
            SystemHint.gameObject.SetActive(true);
            if (shuliangs == 3 && Jiasu == 1 && tiaoyue == 1 && tujizhe == 1) {
                GuanlanMusi = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { GuanlanOK(); });
            }
        }
        // Region 1 quota: one CardId 0 and one tiaoyue card, two raised cards in all; there is no
        // CardId 3 slot, so tujizhe stays 0.
        if (Region == 1) {
            foreach (Transform card in MySelfCard) {
                string cardname = card.name;
                int CardId = -1;
                char[] idChars = new char[1];
                cardname.CopyTo(5, idChars, 0, 1);
                string m = new string(idChars);
                int.TryParse(m, out CardId);
                char[] typeChars = new char[1];
                cardname.CopyTo(7, typeChars, 0, 1);
                string CardId1 = new string(typeChars);
                int Cardid2 = 0;
                int.TryParse(CardId1, out Cardid2);
                card.Find("CardName").GetComponent<Image>().color = new Color(1, 1, 1);
                card.GetComponent<Button>().interactable = true;
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                if (CardId == 0 && Jiasu == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    Jiasu++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 2); });
                    continue;
                }
                if (CardId == 5 && tiaoyue == 0) {
                    card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                    tiaoyue++;
                    shuliangs++;
                    card.GetComponent<Button>().interactable = false;
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 2); });
                    continue;
                }
                if (Cardid2 == 0 || Cardid2 == 2) {
                    if (tiaoyue == 0) {
                        card.transform.position = new Vector3(card.transform.position.x, card.transform.position.y + 20f * (Screen.width / 1334f), card.transform.position.z);
                        tiaoyue++;
                        shuliangs++;
                        card.GetComponent<Button>().interactable = false;
                        card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 2); });
                        continue;
                    }
                }
                if (CardId == 0 && Jiasu == 1) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 2); });
                    continue;
                }
                // Any CardId 5 card not raised above gets the listener, with no check on tiaoyue.
                if (CardId == 5) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 2); });
                    continue;
                }
                // A CardId 3 card reaches here and keeps the listener only if its index-7 digit is
                // 0 or 2; otherwise it is greyed below.
                if (Cardid2 == 0 || Cardid2 == 2) {
                    card.GetComponent<Button>().onClick.AddListener(delegate { FEIYUEGUANLAN_CardClick(card, 2); });
                    continue;
                }
                card.Find("CardName").GetComponent<Image>().color = new Color(0.68f, 0.68f, 0.68f);
                card.GetComponent<Button>().onClick.RemoveAllListeners();
                card.GetComponent<Button>().onClick.AddListener(() => CardOnClick(card.gameObject));
                card.GetComponent<Button>().interactable = true;
            }
            SystemHint.Find("Message").GetComponent<Text>().text = "请选择一张“跳跃”牌和一张“投篮”牌发动灌篮！(跳跃牌能用任意黑色非“跳跃”牌代替)";
            SystemHint.gameObject.SetActive(true);
            // tujizhe is not part of this check, matching the absence of a CardId 3 slot in Region
            // 1.
            if (shuliangs == 2 && Jiasu == 1 && tiaoyue == 1) {
                GuanlanMusi = true;
                SystemHint.Find("Yes").GetComponent<Button>().onClick.RemoveAllListeners();
                SystemHint.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate { GuanlanOK(); });
            }
        }
        // The No button is rebound on every call, even when Region matched no branch and the hint
        // was not shown.
        SystemHint.Find("No").GetComponent<Button>().onClick.RemoveAllListeners();
        // Both branches make No interactable; only a Parameter other than 1 also fades the Guanlan
        // image.
        if (Parameter == 1) {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
        } else {
            SystemHint.Find("No").GetComponent<Button>().interactable = true;
            Guanlan.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        SystemHint.Find("No").GetComponent<Button>().onClick.AddListener(delegate { Skill_NO_Button(13); });
        // True only if one of the Region quota checks above passed.
        return GuanlanMusi;
    }
}
