/*
 * Swaps rendering between the playground camera and an overlay panel camera, so only one of them
 * draws while a panel is shown.
 */
using UnityEngine;

public class BattleOverPanels : MonoBehaviour {

    public Camera playgroundCamera;
    public GameObject overPanelCamera;
    public EnemyDescription enemyDescription;

    public void EnableOverPanel()
    {
        playgroundCamera.enabled = false;
        overPanelCamera.SetActive(true);
    }

    public void DisableOverPanel()
    {
        playgroundCamera.enabled = true;
        overPanelCamera.SetActive(false);
    }
}
