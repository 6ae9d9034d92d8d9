/*
 * This button fires the JumpController jump only when its fill image is full, then empties the
 * fill. Update refills it by deltaTime/20 each frame, so it takes about 20 seconds to go from
 * empty to full.
 */
using UnityEngine;
using UnityEngine.UI;

public class JumpEnableBtn : MonoBehaviour {
	public Image filledImg;
	private JumpController jumpController;
	// Use this for initialization
	void Start () {
		jumpController = FindObjectOfType (typeof(JumpController)) as JumpController;
	}
	//Pressed this button
	public void EnableJump()
	{
		if (filledImg.fillAmount == 1) {
			jumpController.SendMessage("EnableJump");
			filledImg.fillAmount = 0;
		}
	}
	public void Update()
	{
		filledImg.fillAmount = Mathf.MoveTowards (filledImg.fillAmount, 1, Time.deltaTime / 20);
	}
}
