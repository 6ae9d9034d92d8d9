/*
 * Detects a swipe by the finger at indexFinger: it records where that touch began and, when it
 * ends, sends a direction message to this object if the move exceeded 100 pixels.
 */
using UnityEngine;

public class Swype : MonoBehaviour
{

  private Vector2 firstPressPos;
  private Vector2 secondPressPos;
  private Vector2 currentSwipe;

  public int swype;
  public int indexFinger;

  public Vector2 corner1;
  public Vector2 corner2;

  void Update()
  {
    //Detect if any input was happened / if user swipe on screen..
    if (Input.touches.Length > indexFinger)
    {
      //store first finger touch
      Touch t = Input.GetTouch(indexFinger);

      //get the start position
      if (t.phase == TouchPhase.Began)
      {
        firstPressPos = new Vector2(t.position.x, t.position.y);
      }

      //get the end position and store it as swipe and normalize it
      if (t.phase == TouchPhase.Ended)
      {
        secondPressPos = new Vector2(t.position.x, t.position.y);
        // Example: a touch from (100, 100) to (300, 120) gives (200, 20), length about 201,
        // normalized about (0.995, 0.0995).
        currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

        float distance = currentSwipe.magnitude;
        currentSwipe.Normalize();

        if (distance > 100)
        {

          // swipe direction
          if (currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
          {
            gameObject.SendMessage("UpSwipe", SendMessageOptions.DontRequireReceiver);
          }
          else
          if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
          {
          }
          else
          if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && Rect())
          {
            gameObject.SendMessage("RightSwipe", SendMessageOptions.DontRequireReceiver);
          }
          else
          if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f && Rect())
          {
            // The example swipe has positive x and small y, so it lands here.
            gameObject.SendMessage("LeftSwipe", SendMessageOptions.DontRequireReceiver);
          }

        }
      }
    }
  }

  bool Rect()
  {
    return true;
  }

}
