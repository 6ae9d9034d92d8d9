/*
 * Scales rain particle playback with player speed, and turns emission on or off on request.
 */
using UnityEngine;

public class RainSpeed : MonoBehaviour {
    private ParticleSystem ps;
    private RCC_CarControllerV3 player;
    // Use this for initialization
    void Start () {
        ps = GetComponent<ParticleSystem>();
        player = GameManager.Instance.player;
    }
	
	// Update is called once per frame
	void Update () {
        // Below a speed of 70 playback stays at 1x, 105 gives 1.5x, and 175 or more caps at 2.5x.
        ps.playbackSpeed = Mathf.Clamp(player.speed / 70, 1, 2.5f);
	}

    public void EnableRain()
    {
        var em = ps.emission;
        em.enabled = true;
    }
    public void DisableRain()
    {
        var em = ps.emission;
        em.enabled = false;
    }
}
