/*
 * Shows a status badge whose state is taken from its GameObject name. Clicking it opens a Prompt
 * with that state's description, and Update re-picks the badge sprite from the name every two
 * seconds. The prompt's Yes button destroys the prompt and plays sound effect 0.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BrowseState : MonoBehaviour
{
    Button State;
    Data data = new Data();
    string StateText;
    Image icon;
    public Sprite[] sprites;
    float checktime = 2f;
    float timer;

    void Start()
    {
        State = GetComponent<Button>();
        icon = GetComponent<Image>();
        // The name must match a case label exactly, or the prompt shows empty text.
        this.StateText = this.gameObject.name;
        State.onClick.AddListener(ShowState);
    }

    public void ShowState()
    {
        GameObject prefab = Resources.Load<GameObject>("other/Prompt");
        GameObject Prompt = GameObject.Instantiate(prefab);
        // The prompt is placed under the scene object named Canvas.
        Prompt.transform.SetParent(GameObject.Find("Canvas").transform, false);

        string val = string.Empty;

        switch (StateText)
        {
            case "ZIFU":
                val = "处于自负状态，投篮命中率均增加20%，且不能使用传球。";
                break;
            case "ZIBEI":
                val = "处于自卑状态，投篮命中率均减少20%。";
                break;
            case "ShenZhu":
                val = "处于神助状态，投篮命中率均增加40%";
                break;
            case "ShenSu":
                val = "处于神速状态，无法被失误、封盖和抢断。";
                break;
            case "ChangHuan":
                val = "处于偿还状态，对位球员得分，胜利的两分球命中率和三分球命中率均增加20%。";
                break;
            case "FengJin":
                val = "处于封禁状态，无法使用投篮。";
                break;
            case "NewPlayerBuff":
                val = "处于新手加成状态，进攻能力值+1，投篮命中率增加20%";
                break;
            default:
                break;
        }

        Prompt.transform.Find("Text").GetComponent<Text>().text = val;
        Button YesBtn = Prompt.transform.Find("Yes").GetComponent<Button>();
        YesBtn.onClick.RemoveAllListeners();
        YesBtn.onClick.AddListener(() => {
            Back_Yes(YesBtn.transform);
        });
    }

    public void Back_Yes(Transform Btn)
    {
        // Yes is a direct child of the prompt root, so its parent is the whole prompt.
        GameObject.Destroy(Btn.parent.gameObject);
        GameObject Obj1 = GameObject.Find("Root");
        if (Obj1 != null)
        {
            Music Obj = Obj1.GetComponent<Music>();
            Obj.PlayEffectMusic(0);
        }
    }

    public void ChangeImage(Sprite icon)
    {
        transform.Find("Image").GetComponent<Image>().sprite = icon;
    }

    /// <summary>
    /// Maps state names to sprites 0 to 4; ShenSu, NewPlayerBuff and unknown names leave the sprite
    /// as it is, and a FengJin badge needs at least five sprites.
    /// </summary>
    public void CheckImage()
    {
        switch (this.gameObject.name)
        {
            case "ZIFU":
                icon.sprite = sprites[0];
                break;
            case "ZIBEI":
                icon.sprite = sprites[1];
                break;
            case "ShenZhu":
                icon.sprite = sprites[2];
                break;
            case "ShenSu":

                break;
            case "ChangHuan":
                icon.sprite = sprites[3];
                break;
            case "FengJin":
                icon.sprite = sprites[4];
                break;
            default:
                break;
        }
    }

    void Update()
    {
        timer += Time.deltaTime;
        // Rechecks the sprite every 2 seconds rather than every frame, then restarts the count
        // from 0.
        if (timer > checktime)
        {
            timer = 0;
            CheckImage();
        }
    }
}
