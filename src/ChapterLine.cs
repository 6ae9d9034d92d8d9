/*
 * Tints each child image every frame to show chapter state read from the Chapters singleton. The
 * current chapter and locked chapters each fade toward their own colour, a current chapter that is
 * locked gets a fourth colour, and every other chapter fades to hideColor.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
public class ChapterLine : MonoBehaviour {

    /// <summary>
    /// Start fills this from the children in order, so child i stands for chapter i. The array has
    /// room for 16 children.
    /// </summary>
    Image[] chaptersImage = new Image[16];
    public Color hideColor;
    public Color choosedColor;
    public Color closedColor;
    public Color choosedLokedColor;
    public float speed = 5;
    void Start()
    {

        for(int i = 0; i < transform.childCount; i++)
        {
            chaptersImage[i] = transform.GetChild(i).GetComponent<Image>();
        }
    }

    void Update()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // This case is tested first, so a current chapter that is locked uses
            // choosedLokedColor and never choosedColor.
            if(Chapters.Instance.currentChapter == i && Chapters.Instance.chapters[i].isLoked)
            {
                chaptersImage[i].color = Color.Lerp(chaptersImage[i].color, choosedLokedColor, Time.deltaTime * speed);    
            }
            else if (Chapters.Instance.currentChapter == i)
            {
                chaptersImage[i].color = Color.Lerp(chaptersImage[i].color, choosedColor, Time.deltaTime * speed);    
            }
            else if (Chapters.Instance.chapters[i].isLoked)
            {
                chaptersImage[i].color = Color.Lerp(chaptersImage[i].color, closedColor, Time.deltaTime * speed);
                
            }
            else
            {
                chaptersImage[i].color = Color.Lerp(chaptersImage[i].color, hideColor, Time.deltaTime * speed);
            }
        }
    }
}
