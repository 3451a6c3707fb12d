/*
 * Checks every half second whether the ParticleSystem or any of its children still has live
 * particles. Once none remain, it either deactivates or destroys the GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Autodestruction script for Particle Systems (Shuriken)
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        // Starting the check in OnEnable lets an object that OnlyDeactivate switched off resume
        // checking when it is reused.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive ()
    {
        while(true) {
            yield return new WaitForSeconds(0.5f);
            if(!GetComponent<ParticleSystem>().IsAlive(true)) {
                if(OnlyDeactivate) {
                    this.gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(this.gameObject);
                break;
            }
        }
    }
}
