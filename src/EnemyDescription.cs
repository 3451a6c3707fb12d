/*
 * Shows a scrollable panel, with battle time paused, describing each distinct enemy type in the
 * adventure's enemy pack. The first Show builds one EnemyInfo per type, placed 700 units apart in
 * the container. Each Show jumps to the requested type, switches to the over-panel camera and
 * pauses battle time; Hide reverses those steps.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EnemyDescription : MonoBehaviour {

    public GameObject panel;
    public ItemContainer container;
    private bool initialized;

    public EnemyInfo enemyInfoPrefab;

    private List<EnemyDefinition> enemyTypes;

    private void Initialize()
    {
        // The info list is built only once, so enemy types are read from the pack at that moment
        // only.
        if (!initialized){
            initialized = true;
            CreateEnemyInfos();
        }
    }

    public void Show()
    {
        Show(null);
    }

    public void Show(EnemyDefinition enemyToShow)
    {
        Initialize();
        // A null or unknown definition opens at the first entry.
        container.GoToItem(GetEnemyIndex(enemyToShow));
        BattleManager.Instance.overPanels.EnableOverPanel();
        panel.SetActive(true);
        Services.BattleTime.Pause = true;
    }

    public void Hide()
    {
        BattleManager.Instance.overPanels.DisableOverPanel();
        panel.SetActive(false);
        Services.BattleTime.Pause = false;
    }

    private int GetEnemyIndex(EnemyDefinition enemyDef)
    {
        if (enemyDef == null)
            return 0;

        for (int i = 0; i < enemyTypes.Count; i++){
            if (enemyTypes[i] == enemyDef)
                return i;
        }

        return 0;
    }

    #region Fill info

    private void FillEnemyTypes()
    {
        enemyTypes = new List<EnemyDefinition>();
        for (int i = 0; i < Player.Adventure.EnemyPack.enemies.Length; i++){
            EnemyDefinition enemyDef = Player.Adventure.EnemyPack.enemies[i];
            // Duplicates are skipped, so a pack with three copies of one enemy yields a single
            // entry.
            if (enemyDef != null && !enemyTypes.Contains(enemyDef))
                enemyTypes.Add(enemyDef);
        }
    }

    private void CreateEnemyInfos()
    {
        FillEnemyTypes();
        float y = 0f;
        foreach (EnemyDefinition enemyDef in enemyTypes){
            EnemyInfo newEnemyInfo = Instantiate(enemyInfoPrefab);
            newEnemyInfo.Definition = enemyDef;
            newEnemyInfo.transform.SetParent(container.transform);
            // Entries are laid out horizontally at x = 0, 700, 1400 and so on.
            newEnemyInfo.transform.localPosition = new Vector3(y, 0f, 0f);
            y += 700f;
            container.items.Add(newEnemyInfo.transform);
        }
    }

    #endregion
}
