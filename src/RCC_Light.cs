/*
 * Drives a brake light every frame from the car controller on this object or a parent. While brake
 * input is positive it shows the glow object and sets the higher emission; otherwise it hides the
 * glow and sets the lower one.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Light/Light")]
public class RCC_Light : MonoBehaviour {

    private RCC_CarControllerV3 carController;

    public GameObject glows;
    public Material matEmission;
    public MeshRenderer renderer;

    public float notBrakeEmission = .8f;
    public float brakeEmission = 1.3f;

    private void Start() {
        carController = GetComponentInParent<RCC_CarControllerV3>();
    }

    private void Update() {
        // Any brake input above zero counts as braking.
        if (carController.brakeInput > 0) {
            if (glows)
                glows.SetActive(true);

            if (matEmission) {
                matEmission.SetColor("_EmissionColor", new Color(brakeEmission, brakeEmission, brakeEmission, brakeEmission));
                // Pushes the emission change into global illumination.
                renderer.UpdateGIMaterials();
            }

        } else {
            if (glows)
                glows.SetActive(false);

            if (matEmission) {
                matEmission.SetColor("_EmissionColor", new Color(notBrakeEmission, notBrakeEmission, notBrakeEmission, notBrakeEmission));
                renderer.UpdateGIMaterials();
            }
        }
    }
}
