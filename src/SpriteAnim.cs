/*
 * Cycles an Image's sprite through Anim_Sprites. A coroutine waits SecsPerFrame, sets the current
 * sprite, advances the index and starts itself again. OnEnable resets the range to the whole array
 * at 0.05 s per frame.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class SpriteAnim : MonoBehaviour
{


    public GameObject AnimatedGameObject;
    public Sprite[] Anim_Sprites;

    public int First_SpriteID = 0; //Index начала

    int Cur_SpriteID; //Cекущий спрайт
    public int Last_SpriteID; //Index последнего спрайта

    public float SecsPerFrame = 0.05f;

    void OnEnable()
    {

        Cur_SpriteID = First_SpriteID = 0;
        Last_SpriteID = Anim_Sprites.Length - 1;

        PlayAnimation(0.05f);

    }

    public void PlayAnimation(float secPerFrame)
    {

        this.SecsPerFrame = secPerFrame;

        // This stops the running chain by name, so only one chain changes sprites.
        StopCoroutine("AnimateSprite");
        Cur_SpriteID = First_SpriteID;

        StartCoroutine("AnimateSprite");

    }

    IEnumerator AnimateSprite()
    {

        yield return new WaitForSeconds(SecsPerFrame);

        AnimatedGameObject.GetComponent<Image>().sprite = Anim_Sprites[Cur_SpriteID]; //меняем спрайт

        Cur_SpriteID++;

        // With four sprites, after index 3 the index goes back to First_SpriteID.
        if (Cur_SpriteID > Last_SpriteID)
        {
            Cur_SpriteID = First_SpriteID;
        }

        // Each frame starts a fresh coroutine in place of a loop, so the name-based stop still
        // catches the newest one.
        StartCoroutine("AnimateSprite");
    }

}
