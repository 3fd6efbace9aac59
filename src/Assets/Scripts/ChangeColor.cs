/*
 * Switches an Image's sprite to match its tint: half-transparent white selects disableTexture and
 * hides the optional "light" child, and opaque white selects enableTexture and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

//开放对象 背景色更改 图
public class ChangeColor : MonoBehaviour
{
    //不透明度为半透明
    Color halfClear = new Color(1f, 1f, 1f, 0.5f);
    //白色（不透明）
    Color white = new Color(1f, 1f, 1f, 1f);
    
    Image image;
    public Sprite disableTexture;
    public Sprite enableTexture;
    Transform light;

	// Use this for initialization
	void Start () {
        image = gameObject.GetComponent<Image>();
        if (transform.Find("light"))
        {
            light = transform.Find("light");
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Runs every frame; the sprite check stops it from reassigning once switched, any other
        // colour changes nothing, and a null texture skips the switch.
        if(image.color == halfClear && image.sprite!= disableTexture)
        {
            if(disableTexture!=null)
            {
                image.sprite = disableTexture;
                if(light!=null)
                {
                    light.gameObject.SetActive(false);
                }
            }
        }else if(image.color == white && image.sprite != enableTexture)
        {
            if (enableTexture!=null)
            {
                image.sprite = enableTexture;
                if (light != null)
                {
                    light.gameObject.SetActive(true);
                }
            }
        } 
	}
}
