/*
 * Stop and Clear with true include each system's children. The systems array is kept so the
 * coroutine, resuming one frame later, plays the same set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//This script restarts all particle systems on the same frame
//Useful to avoid initial glitches in systems with CPU calculated particles (size/angle/color over lifetime)
public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach(ParticleSystem ps in systems) {
            ps.Stop(true);
            ps.Clear(true);
        }

        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        // Yielding null resumes on the next frame, so every system starts from empty at the same
        // time.
        yield return null;
        foreach(ParticleSystem ps in systems) {
            ps.Play(true);
        }
    }
}
