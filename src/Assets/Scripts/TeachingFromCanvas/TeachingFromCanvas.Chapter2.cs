/*
 * Part of the teaching panel. OpenTech sends the user to the tech list step of chapter one. The
 * chapter two handlers only wind the chapter down: they hide its dialogue, detach its mask and
 * remove the played and hand cards.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class TeachingFromCanvas : PanelBase
{
    //第一章：主界面点击“教程”后，回到教学界面并指引教程面板
    public void OpenTech()
    {
        OpenTeachingCanvas("TechFromCanvas", 1);
    }

    #region 教学场二
    //第二章（StarOpenTeacher 已不进入）：本章剧情步骤不在项目中，只剩结束本章
    public void PlanClick2(GameObject Chapter2, Transform Message1, Text text1, Image Img1, Transform Message2, Text text2, Image Img2)
    {
        Message1.gameObject.SetActive(false);
        Img1.gameObject.SetActive(false);
        Message2.gameObject.SetActive(false);
        Img2.gameObject.SetActive(false);
        // Removes the mask listeners, so further clicks on the chapter two dialogue do nothing.
        Chapter2.transform.Find("MsgPlan/Mask").GetComponent<Button>().onClick.RemoveAllListeners();
        foreach (GameObject item in PlayerOutCard_obj)
        {
            // Null entries are skipped; the list is cleared after the loop either way.
            if (item != null)
            {
                Destroy(item);
            }
        }
        PlayerOutCard_obj.Clear();
        Transform MySelfCard = Main.Find("Game/Midle/MySelfCard");
        // Runs from the last child down because DestroyImmediate detaches each child at once,
        // which would shift the indices of a forward loop.
        for (int i = MySelfCard.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(MySelfCard.GetChild(i).gameObject);
        }
        GameObject rootObj = GameObject.Find("Root");
        if (rootObj != null)
        {
            rootObj.GetComponent<Music>().PlayEffectMusic((int)EffectMusicType.OnClick);
        }
    }

    //跳过：直接到本章结束
    public void SkipClick2()
    {
        Transform Chapter2 = Main.Find("Chapter2");
        PlanClick2(Chapter2.gameObject, Chapter2.Find("MsgPlan/MyMessage"), Chapter2.Find("MsgPlan/MyMessage/bg/Text").GetComponent<Text>(), Chapter2.Find("MsgPlan/MyRole").GetComponent<Image>(),
            Chapter2.Find("MsgPlan/OtherMessage"), Chapter2.Find("MsgPlan/OtherMessage/bg/Text").GetComponent<Text>(), Chapter2.Find("MsgPlan/OtherRole").GetComponent<Image>());
    }
    #endregion
}
