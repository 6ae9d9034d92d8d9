using UnityEngine;
using System.Collections;

public class FPScounter : MonoBehaviour
{
    float fps = 30;

    public float frequency = .5f;

    float accum = 0;
    int frames = 0;

    static FPScounter instance;

    public FPScounter()
    {
        if (instance != null)
        {
            return;
        }
        instance = this;
    }

    public static FPScounter Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject cs = new GameObject("FPScounter");
                // When no counter exists yet, builds a new object that carries one.
                instance = cs.AddComponent<FPScounter>();
            }

            return instance;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FPS());
    }

    public int GetFPS()
    {
        // Rounds down, so 29.9 reads as 29.
        return (int)Mathf.FloorToInt(fps);
    }    

    // Update is called once per frame
    void Update()
    {
        // Adds this frame's rate scaled by timeScale. A deltaTime of 0.02 at timeScale 1 adds 50;
        // timeScale 0 adds nothing.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
    }

    IEnumerator FPS()
    {
        for (; ; )
        {
            // Update the FPS
            if (frames > 0)
                fps = accum / frames;

            // Reset so each reading averages only the frames since the previous reading, taken
            // every frequency seconds.
            accum = 0;
            frames = 0;

            // Wait for the update frequency before updating again.
            yield return new WaitForSeconds(frequency);

        }
    }
}
