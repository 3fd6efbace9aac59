/*
 * Plays a role-reveal animation each time the object is enabled: a white card spins and grows,
 * then gives way to the role card, a glow and twinkling stars. Awake caches child objects by path,
 * and OnEnable starts the spin. When the spin finishes, its callback WhiteCardOnComplete fades in
 * the glow and card images and shows the Mask button and text. OnDisable hides those parts and
 * makes their images transparent again, so the next enable replays the reveal from the start.
 * SetRoleImage sets the sprite shown on the card.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GetRoleAnimation : MonoBehaviour
{
    public GameObject light;

    public GameObject whiteCard;

    public GameObject RoleCard;

    CanvasGroup rolecardApha;

    public Transform Stars;

    Image RoleImage;

    Text text;
    Button Mask;

    /// <summary>
    /// Light children are set to this transparent white on disable, so the later tween to the
    /// opaque colour fades them in from nothing.
    /// </summary>
    Color light_disable_color = new Color(1, 1, 1, 0);
    Color light_enable_color = new Color(1, 1, 1, 1);

    Color roleCard_disable_color = new Color(1, 1, 1, 0);

    void Awake()
    {
        // These lookups happen in Awake because OnEnable, which runs right after it, already uses
        // Mask and text.
        light = transform.Find("light").gameObject;
        whiteCard = transform.Find("whiteCard").gameObject;
        RoleCard = transform.Find("RoleCard").gameObject;
        RoleImage = transform.Find("RoleCard/role").GetComponent<Image>();
        Stars = transform.Find("Stars");
        text = transform.Find("Text").GetComponent<Text>();
        Mask = transform.Find("Mask").GetComponent<Button>();
        Mask.gameObject.SetActive(false);
    }


    void Start()
    {
        light.SetActive(false);
        RoleCard.SetActive(false);
        Stars.gameObject.SetActive(false);
        text.gameObject.SetActive(false);
        for (int i = 0; i < Stars.GetChildCount(); i++)
        {
            // Each star fades to zero and back forever, with its own random duration between 0.5
            // and 1.5 seconds, so the stars twinkle out of step.
            StarDotweenColor(Stars.GetChild(i).gameObject, Random.Range(0.5f, 1.5f), Random.Range(0f, 1f), Color.clear);
        }
    }

    public void WhiteCardOnComplete()
    {
        whiteCard.SetActive(false);
        RoleCard.SetActive(true);
        light.SetActive(true);
        Stars.gameObject.SetActive(true);
        for (int i = 0; i < light.transform.GetChildCount(); i++)
        {
            LightDotweenColor(light.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < RoleCard.transform.GetChildCount(); i++)
        {
            RoleCardDotweenColor(RoleCard.transform.GetChild(i).gameObject); ;
        }

        Mask.gameObject.SetActive(true);
        text.gameObject.SetActive(true);
    }

    public void SetRoleImage(Sprite image)
    {
        this.RoleImage.sprite = image;
    }


    void Update()
    {
    }

    void StarDotweenColor(GameObject obj, float duration, float delay, Color color)
    {
        obj.GetComponent<Image>().DOFade(0, duration).SetLoops(-1, LoopType.Yoyo);
    }
    void LightDotweenColor(GameObject obj)
    {
        obj.GetComponent<Image>().DOColor(light_enable_color, 0.8f);
    }

    void RoleCardDotweenColor(GameObject obj)
    {
        obj.GetComponent<Image>().DOFade(1, 0.8f);
    }

    void Close()
    {
        this.gameObject.SetActive(false);
        OnClickMusic();
    }

    void whiteCardRotate()
    {
        whiteCard.SetActive(true);
        // Rotating to 720 degrees with FastBeyond360 gives two full turns in one second instead of
        // taking the shortest path, and the reveal starts only when this tween completes.
        whiteCard.transform.DORotate(new Vector3(0, 0, 720), 1, RotateMode.FastBeyond360).OnComplete(WhiteCardOnComplete);
        whiteCard.transform.DOScale(4, 1);
    }
    void OnEnable()
    {
        Mask.gameObject.SetActive(false);
        text.gameObject.SetActive(false);
        whiteCardRotate();
    }

    void OnDisable()
    {
        light.SetActive(false);
        RoleCard.SetActive(false);
        Stars.gameObject.SetActive(false);
        whiteCard.transform.localScale = Vector2.one;
        whiteCard.transform.eulerAngles = Vector3.one;
        for (int i = 0; i < light.transform.GetChildCount(); i++)
        {
            light.transform.GetChild(i).GetComponent<Image>().color = light_disable_color;
        }
        for (int i = 0; i < RoleCard.transform.GetChildCount(); i++)
        {
            RoleCard.transform.GetChild(i).GetComponent<Image>().color = roleCard_disable_color;
        }
    }
    public void OnClickMusic()
    {
        // If no object named Root exists, no sound plays.
        GameObject go = GameObject.Find("Root");
        if (go != null)
        {
            Music music = go.GetComponent<Music>();
            music.PlayEffectMusic(0);
        }
    }
}
