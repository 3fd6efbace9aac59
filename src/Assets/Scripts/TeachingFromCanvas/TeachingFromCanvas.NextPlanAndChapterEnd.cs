/*
 * Drives a chapter-based teaching sequence built from queued popups and message panels. NextPlan
 * closes the current popup, plays effect sound 0 and advances the shared MessageList queue. It
 * then points both the chapter's MsgPlan/Mask and the Game/Background at that chapter's PlanClick
 * step and runs that step once. Close_Chapter_Yer and Back_Chapter_Yes hide the chapter and game
 * views and either return to the main panel or, in Back_Chapter_Yes, start the next chapter
 * through StarOpenTeacher, depending on TeachingChapterVal and Level. MessageList is treated as a
 * queue in which index 0 is the popup currently shown.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;

public partial class TeachingFromCanvas : PanelBase {

  /// <summary>
  /// Btn must sit two levels below the popup root, because its grandparent is what gets destroyed.
  /// A Chapter value of 6 or any value outside 1–5 and 7 matches no branch, so the call only plays
  /// the sound and advances the queue.
  /// </summary>
  public void NextPlan(Transform Btn, int Chapter) {
    Destroy(Btn.parent.parent.gameObject);
    // The sound plays only when a GameObject named Root exists in the scene, and that object is
    // expected to carry a Music component.
    GameObject root = GameObject.Find("Root");
    if (root != null) {
      var Song = root.GetComponent<Music>();
      Song.PlayEffectMusic(0);
    }

    // Removing the head first lets the next queued popup become index 0. The count check keeps an
    // empty list from throwing.
    if (MessageList.Count > 0) {
      MessageList.RemoveAt(0);
    }

    // Shows the next queued popup, if any remain after the removal.
    if (MessageList.Count != 0) {
      MessageList[0].SetActive(true);
    }

    // Each branch finds chapter N's message parts by fixed hierarchy paths under Main. A missing
    // path makes Find return null, and the chained GetComponent or gameObject call then throws.
    if (Chapter == 1) {
      GameObject C1 = Main.Find("Chapter1").gameObject;
      Transform C1_1 = Main.Find("Chapter1/MsgPlan/MyMessage");
      Text C1_1_txt = Main.Find("Chapter1/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
      Image C1_1_image = Main.Find("Chapter1/MsgPlan/MyRole").GetComponent<Image>();
      Transform C1_2 = Main.Find("Chapter1/MsgPlan/OtherMessage");
      Text C1_2_txt = Main.Find("Chapter1/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
      Image C1_2_image = Main.Find("Chapter1/MsgPlan/OtherRole").GetComponent<Image>();
      Transform C1_trans = C1.transform.Find("MsgPlan").Find("Mask");
      // The Button is added only when absent, so repeated NextPlan calls reuse the same component
      // instead of stacking new ones.
      if (C1_trans.GetComponent<Button>() == null) {
        C1_trans.gameObject.AddComponent<Button>();
      }
      // Clearing the script-added listeners before adding one keeps a single handler. Without
      // this, every NextPlan call would add another, and one click would run the step several
      // times.
      C1_trans.GetComponent<Button>().onClick.RemoveAllListeners();
      // The lambda captures the references found above, so later clicks reuse them without
      // searching the hierarchy again.
      C1_trans.GetComponent<Button>().onClick.AddListener(() => { PlanClick1(C1, C1_1, C1_1_txt, C1_1_image, C1_2, C1_2_txt, C1_2_image); });
      // Game/Background is shared by all chapters, so each call rebinds it to the current
      // chapter's step. Clicking anywhere on the background then advances the dialogue too.
      GameObject C1_BG = Main.Find("Game/Background").gameObject;
      if (C1_BG.GetComponent<Button>() == null) {
        C1_BG.gameObject.AddComponent<Button>();
      }
      // Transition None keeps the background from tinting when it is pressed.
      C1_BG.GetComponent<Button>().transition = Selectable.Transition.None;
      C1_BG.GetComponent<Button>().onClick.RemoveAllListeners();
      C1_BG.GetComponent<Button>().onClick.AddListener(() => { PlanClick1(C1, C1_1, C1_1_txt, C1_1_image, C1_2, C1_2_txt, C1_2_image); });
      // Running the step once here shows the first message immediately, instead of waiting for the
      // first click.
      PlanClick1(C1, C1_1, C1_1_txt, C1_1_image, C1_2, C1_2_txt, C1_2_image);
    } else if (Chapter == 2) {
      // Same wiring as chapter 1, with every handler bound to PlanClick2.
      GameObject C2 = Main.Find("Chapter2").gameObject;
      Transform C2_1 = Main.Find("Chapter2/MsgPlan/MyMessage");
      Text C2_1_txt = Main.Find("Chapter2/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
      Image C2_1_image = Main.Find("Chapter2/MsgPlan/MyRole").GetComponent<Image>();
      Transform C2_2 = Main.Find("Chapter2/MsgPlan/OtherMessage");
      Text C2_2_txt = Main.Find("Chapter2/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
      Image C2_2_image = Main.Find("Chapter2/MsgPlan/OtherRole").GetComponent<Image>();
      Transform C2_trans = C2.transform.Find("MsgPlan").Find("Mask");
      if (C2_trans.GetComponent<Button>() == null) {
        C2_trans.gameObject.AddComponent<Button>();
      }
      C2_trans.GetComponent<Button>().onClick.RemoveAllListeners();
      C2_trans.GetComponent<Button>().onClick.AddListener(() => { PlanClick2(C2, C2_1, C2_1_txt, C2_1_image, C2_2, C2_2_txt, C2_2_image); });
      //跳过之后点击背景执行下一步
      GameObject C2_BG = Main.Find("Game/Background").gameObject;
      if (C2_BG.GetComponent<Button>() == null) {
        C2_BG.gameObject.AddComponent<Button>();
      }
      C2_BG.GetComponent<Button>().transition = Selectable.Transition.None;
      C2_BG.GetComponent<Button>().onClick.RemoveAllListeners();
      C2_BG.GetComponent<Button>().onClick.AddListener(() => { PlanClick2(C2, C2_1, C2_1_txt, C2_1_image, C2_2, C2_2_txt, C2_2_image); });
      PlanClick2(C2, C2_1, C2_1_txt, C2_1_image, C2_2, C2_2_txt, C2_2_image);
    } else if (Chapter == 3) {
      // Same wiring, bound to PlanClick3.
      GameObject C3 = Main.Find("Chapter3").gameObject;
      Transform C3_1 = Main.Find("Chapter3/MsgPlan/MyMessage");
      Text C3_1_txt = Main.Find("Chapter3/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
      Image C3_1_image = Main.Find("Chapter3/MsgPlan/MyRole").GetComponent<Image>();
      Transform C3_2 = Main.Find("Chapter3/MsgPlan/OtherMessage");
      Text C3_2_txt = Main.Find("Chapter3/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
      Image C3_2_image = Main.Find("Chapter3/MsgPlan/OtherRole").GetComponent<Image>();
      Transform C3_trans = C3.transform.Find("MsgPlan").Find("Mask");
      if (C3_trans.GetComponent<Button>() == null) {
        C3_trans.gameObject.AddComponent<Button>();
      }
      C3_trans.GetComponent<Button>().onClick.RemoveAllListeners();
      C3_trans.GetComponent<Button>().onClick.AddListener(() => { PlanClick3(C3, C3_1, C3_1_txt, C3_1_image, C3_2, C3_2_txt, C3_2_image); });
      //跳过之后点击背景执行下一步
      GameObject C3_BG = Main.Find("Game/Background").gameObject;
      if (C3_BG.GetComponent<Button>() == null) {
        C3_BG.gameObject.AddComponent<Button>();
      }
      C3_BG.GetComponent<Button>().transition = Selectable.Transition.None;
      C3_BG.GetComponent<Button>().onClick.RemoveAllListeners();
      C3_BG.GetComponent<Button>().onClick.AddListener(() => { PlanClick3(C3, C3_1, C3_1_txt, C3_1_image, C3_2, C3_2_txt, C3_2_image); });
      PlanClick3(C3, C3_1, C3_1_txt, C3_1_image, C3_2, C3_2_txt, C3_2_image);
    } else if (Chapter == 4) {
      // Same wiring, bound to PlanClick4.
      GameObject C4 = Main.Find("Chapter4").gameObject;
      Transform C4_1 = Main.Find("Chapter4/MsgPlan/MyMessage");
      Text C4_1_txt = Main.Find("Chapter4/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
      Image C4_1_image = Main.Find("Chapter4/MsgPlan/MyRole").GetComponent<Image>();
      Transform C4_2 = Main.Find("Chapter4/MsgPlan/OtherMessage");
      Text C4_2_txt = Main.Find("Chapter4/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
      Image C4_2_image = Main.Find("Chapter4/MsgPlan/OtherRole").GetComponent<Image>();
      Transform C4_trans = C4.transform.Find("MsgPlan").Find("Mask");
      if (C4_trans.GetComponent<Button>() == null) {
        C4_trans.gameObject.AddComponent<Button>();
      }
      C4_trans.GetComponent<Button>().onClick.RemoveAllListeners();
      C4_trans.GetComponent<Button>().onClick.AddListener(() => { PlanClick4(C4, C4_1, C4_1_txt, C4_1_image, C4_2, C4_2_txt, C4_2_image); });
      //跳过之后点击背景执行下一步
      GameObject C4_BG = Main.Find("Game/Background").gameObject;
      if (C4_BG.GetComponent<Button>() == null) {
        C4_BG.gameObject.AddComponent<Button>();
      }
      C4_BG.GetComponent<Button>().transition = Selectable.Transition.None;
      C4_BG.GetComponent<Button>().onClick.RemoveAllListeners();
      C4_BG.GetComponent<Button>().onClick.AddListener(() => { PlanClick4(C4, C4_1, C4_1_txt, C4_1_image, C4_2, C4_2_txt, C4_2_image); });
      PlanClick4(C4, C4_1, C4_1_txt, C4_1_image, C4_2, C4_2_txt, C4_2_image);
    } else if (Chapter == 5) {
      // Same wiring, bound to PlanClick5.
      GameObject C5 = Main.Find("Chapter5").gameObject;
      Transform C5_1 = Main.Find("Chapter5/MsgPlan/MyMessage");
      Text C5_1_txt = Main.Find("Chapter5/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
      Image C5_1_image = Main.Find("Chapter5/MsgPlan/MyRole").GetComponent<Image>();
      Transform C5_2 = Main.Find("Chapter5/MsgPlan/OtherMessage");
      Text C5_2_txt = Main.Find("Chapter5/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
      Image C5_2_image = Main.Find("Chapter5/MsgPlan/OtherRole").GetComponent<Image>();
      Transform C5_trans = C5.transform.Find("MsgPlan").Find("Mask");
      if (C5_trans.GetComponent<Button>() == null) {
        C5_trans.gameObject.AddComponent<Button>();
      }
      C5_trans.GetComponent<Button>().onClick.RemoveAllListeners();
      C5_trans.GetComponent<Button>().onClick.AddListener(() => { PlanClick5(C5, C5_1, C5_1_txt, C5_1_image, C5_2, C5_2_txt, C5_2_image); });
      //跳过之后点击背景执行下一步
      GameObject C5_BG = Main.Find("Game/Background").gameObject;
      if (C5_BG.GetComponent<Button>() == null) {
        C5_BG.gameObject.AddComponent<Button>();
      }
      C5_BG.GetComponent<Button>().transition = Selectable.Transition.None;
      C5_BG.GetComponent<Button>().onClick.RemoveAllListeners();
      C5_BG.GetComponent<Button>().onClick.AddListener(() => { PlanClick5(C5, C5_1, C5_1_txt, C5_1_image, C5_2, C5_2_txt, C5_2_image); ; });
      PlanClick5(C5, C5_1, C5_1_txt, C5_1_image, C5_2, C5_2_txt, C5_2_image);
    } else if (Chapter == 7) {
      // Same wiring, bound to PlanClick7. No chapter 6 branch precedes it.
      GameObject C7 = Main.Find("Chapter7").gameObject;
      Transform C7_1 = Main.Find("Chapter7/MsgPlan/MyMessage");
      Text C7_1_txt = Main.Find("Chapter7/MsgPlan/MyMessage/bg/Text").GetComponent<Text>();
      Image C7_1_image = Main.Find("Chapter7/MsgPlan/MyRole").GetComponent<Image>();
      Transform C7_2 = Main.Find("Chapter7/MsgPlan/OtherMessage");
      Text C7_2_txt = Main.Find("Chapter7/MsgPlan/OtherMessage/bg/Text").GetComponent<Text>();
      Image C7_2_image = Main.Find("Chapter7/MsgPlan/OtherRole").GetComponent<Image>();
      Transform C7_trans = C7.transform.Find("MsgPlan").Find("Mask");
      if (C7_trans.GetComponent<Button>() == null) {
        C7_trans.gameObject.AddComponent<Button>();
      }
      C7_trans.GetComponent<Button>().onClick.RemoveAllListeners();
      C7_trans.GetComponent<Button>().onClick.AddListener(() => { PlanClick7(C7, C7_1, C7_1_txt, C7_1_image, C7_2, C7_2_txt, C7_2_image); });
      //跳过之后点击背景执行下一步
      GameObject C7_BG = Main.Find("Game/Background").gameObject;
      if (C7_BG.GetComponent<Button>() == null) {
        C7_BG.gameObject.AddComponent<Button>();
      }
      C7_BG.GetComponent<Button>().transition = Selectable.Transition.None;
      C7_BG.GetComponent<Button>().onClick.RemoveAllListeners();
      C7_BG.GetComponent<Button>().onClick.AddListener(() => { PlanClick7(C7, C7_1, C7_1_txt, C7_1_image, C7_2, C7_2_txt, C7_2_image); });
      PlanClick7(C7, C7_1, C7_1_txt, C7_1_image, C7_2, C7_2_txt, C7_2_image);
    }
  }

  /// <summary>
  /// Ends the chapter without recording progress: destroys the confirm popup and hides the chapter,
  /// Game and GameOver views.
  /// </summary>
  public void Close_Chapter_Yer(Transform Yes_btn, int Chapter) {
    Destroy(Yes_btn.parent.parent.gameObject);
    Main.Find("Chapter" + Chapter).gameObject.SetActive(false);
    Main.Find("Game").gameObject.SetActive(false);
    // Transform.Find also searches inactive children, so GameOver is still found after its parent
    // Game was deactivated on the line above.
    Main.Find("Game/GameOver").gameObject.SetActive(false);
    // Stops coroutines running on this component before the panel closes, so pending sequence
    // steps do not fire afterwards.
    StopAllCoroutines();
    Close();
    // Reactivates an existing sibling MainCanvas instance when there is one; otherwise PanelMgr
    // opens a new one with argument 1.
    if (Main.parent.Find("MainCanvas(Clone)") != null) {
      Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
    } else {
      PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 1);
    }
  }

  /// <summary>
  /// Ends a chapter after completion. Whether the next chapter starts depends on Chapter, the
  /// stored TeachingChapterVal and, for chapters 2 and 3, the user's Level.
  /// </summary>
  public void Back_Chapter_Yes(Transform Yes_btn, int Chapter) {
    Destroy(Yes_btn.parent.parent.gameObject);
    Main.Find("Chapter" + Chapter).gameObject.SetActive(false);
    Main.Find("Game").gameObject.SetActive(false);
    Main.Find("Game/GameOver").gameObject.SetActive(false);
    switch (Chapter) {
      case 1:
        // Only the first completion of chapter 1 goes straight on. For example, with
        // TeachingChapterVal 0 the value becomes 1 and StarOpenTeacher(2) runs. With a value of 1
        // or more, control returns to the main panel instead.
        if (Root.data.MyUser.TeachingChapterVal < Chapter) {
          Root.data.MyUser.TeachingChapterVal = Chapter;
          StarOpenTeacher(Chapter + 1);
        } else {
          StopAllCoroutines();
          Close();
          if (Main.parent.Find("MainCanvas(Clone)") != null) {
            Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
          } else {
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 3);
          }
        }
        break;
      case 2:
        // Chapter 2 continues only if it is not yet recorded and Level is at least 15. For
        // example, with TeachingChapterVal 1 and Level 10, the main panel opens with argument 2.
        if (Root.data.MyUser.TeachingChapterVal < Chapter && Root.data.MyUser.Level >= 15) {
          StarOpenTeacher(Chapter + 1);
        } else {
          StopAllCoroutines();
          Close();
          if (Main.parent.Find("MainCanvas(Clone)") != null) {
            Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
          } else {
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 2);
          }
        }
        // TeachingChapterVal is set to Chapter on both branches, whatever its previous value, and
        // only after StarOpenTeacher has already run.
        Root.data.MyUser.TeachingChapterVal = Chapter;
        break;
      case 3:
        // Same as chapter 2, but the level threshold is 25.
        if (Root.data.MyUser.TeachingChapterVal < Chapter && Root.data.MyUser.Level >= 25) {
          StarOpenTeacher(Chapter + 1);
        } else {
          StopAllCoroutines();
          Close();
          if (Main.parent.Find("MainCanvas(Clone)") != null) {
            Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
          } else {
            PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 2);
          }
        }
        Root.data.MyUser.TeachingChapterVal = Chapter;
        break;
      case 4:
        // Chapter 4 never starts a follow-up chapter here; it always returns to the main panel and
        // records 4.
        StopAllCoroutines();
        Close();
        if (Main.parent.Find("MainCanvas(Clone)") != null) {
          Main.parent.Find("MainCanvas(Clone)").gameObject.SetActive(true);
        } else {
          PanelMgr.instance.OpenPanel<MainCanvas>("MainCanvas", Root.data, 2);
        }
        Root.data.MyUser.TeachingChapterVal = Chapter;
        break;
      // Any other chapter only gets the view hiding above and the sound and queue step below.
      default:
        break;
    }
    // The sound and queue advance run after the switch, so they happen on every path, including
    // after StarOpenTeacher has run.
    GameObject root = GameObject.Find("Root");
    if (root != null) {
      var Song = root.GetComponent<Music>();
      Song.PlayEffectMusic(0);
    }
    // Unlike NextPlan, nothing checks for an empty list here. MessageList must still hold at least
    // one entry, or RemoveAt(0) throws.
    MessageList.RemoveAt(0);
    if (MessageList.Count != 0) {
      MessageList[0].SetActive(true);
    }
  }
}
