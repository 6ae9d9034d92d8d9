/*
 * Paints every object in car with one material picked at random from paints, once, on the first
 * frame after Start sets action. Setting action true again repaints them all with a fresh pick.
 */
using System;
using UnityEngine;

public class ColorRandom : MonoBehaviour
{
    public Material[] paints;
    public GameObject[] car;
    public bool action;
    public int materialId = 1;

    void Start()
    {
        action = true;
    }


    // Update is called once per frame
    void Update()
    {
        if (action)
        {
            int value = UnityEngine.Random.Range(0, paints.Length);
            if(car.Length > 0)
            {

                for(int i = 0; i< car.Length; i++)
                {
                    Material[] mats = car[i].GetComponent<Renderer>().materials;
                    // If the renderer has no slot at materialId (for example two materials and
                    // materialId 2), slot 0 is painted instead.
                    if (mats.Length - 1 < materialId)
                    {
                        mats[0] = paints[value];
                    }
                    else
                    {
                        mats[materialId] = paints[value];
                    }
                    car[i].GetComponent<Renderer>().materials = mats;
                }
            } 
            action = false;
        }

    }
}
