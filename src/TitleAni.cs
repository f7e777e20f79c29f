/*
 * Sets imgEye to the sprImage entry at the given index on request, and clears the sprite when this
 * component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleAni : MonoBehaviour
{
    public Image imgEye;
    public Sprite[] sprImage;

    void OnDisable()
    {
        imgEye.sprite = null;
    }

    public void SetTexture(int num)
    {
        imgEye.sprite = sprImage[num];
    }

}
