/*
 * Shows a one-time nitro tutorial. While "NitroTutorial" is unset, "UsingNitro" is 0 and more than
 * two games have been counted, Update casts a ray behind the player each frame; a hit on a "Car"
 * shows the panel's first child and nearly freezes time. The jump event calls Init, which marks
 * the tutorial done, unsubscribes and runs CamTurn. CamTurn hides the panel, unpauses the game and
 * sets forceToDefTimeScale so Update eases time back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckTutorialNitro : MonoBehaviour
{
    public GameObject tutorial;
    bool forceToDefTimeScale = false;
    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("UsingNitro") != 0)
            this.enabled = false;
        else
            GameManager.onUseJump += Init;

        tutorial.transform.GetChild(0).gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        // The event is static, so without this it would keep calling Init on a destroyed
        // component.
        GameManager.onUseJump -= Init;
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        if (PlayerPrefs.GetInt("NitroTutorial") != 1 &&
            PlayerPrefs.GetInt("UsingNitro") == 0 &&
            PlayerPrefs.GetInt("CountGames") > 2)
        {
            // The ray starts one unit up and three units behind the player and runs 6 units along
            // -z, so it checks from 3 to 9 units behind.
            if (Physics.Raycast(GameManager.Instance.player.transform.position + Vector3.up - 3f * Vector3.forward, -Vector3.forward, out hit, 6))
            {
                Debug.Log("Tag col " + hit.transform.tag);
                if (hit.transform.tag == "Car")
                {
                    tutorial.SetActive(true);
                    tutorial.transform.GetChild(0).gameObject.SetActive(true);
                    Time.timeScale = .00000001f;
                }
            }
        }

        if (forceToDefTimeScale)
        {
            // This uses unscaled time because scaled time is almost stopped. At 60 fps the gap to
            // 1 shrinks by about 7% per frame, so 0.01 reaches 0.9 in roughly 33 frames.
            Time.timeScale = Mathf.Lerp(Time.timeScale, 1, Time.unscaledDeltaTime * 4);
            // Lerp only approaches 1, so the value is snapped there once it passes 0.9.
            if (Time.timeScale > 0.9f)
            {
                Time.timeScale = 1;
                forceToDefTimeScale = false;
            }
        }
    }

    void Init()
    {
        if (PlayerPrefs.GetInt("NitroTutorial") != 1)
        {
            StartCoroutine(CamTurn());
            PlayerPrefs.SetInt("NitroTutorial", 1);
            GameManager.onUseJump -= Init;
        }
    }

    IEnumerator CamTurn()
    {
        if (!tutorial.active)
            tutorial.SetActive(true);

        tutorial.transform.GetChild(1).gameObject.SetActive(true);

        Time.timeScale = .01f;

        // WaitForSeconds counts scaled time, so at a time scale of 0.01 this waits about one real
        // second.
        yield return new WaitForSeconds(.01f);
        forceToDefTimeScale = true;

        tutorial.transform.GetChild(1).gameObject.SetActive(false);

        tutorial.SetActive(false);


        GameManager.Instance.pause = false;
    }
}
