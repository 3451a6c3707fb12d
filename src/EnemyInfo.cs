/*
 * Displays one enemy definition's name, image, description, HP, damage and ability icons; setting
 * Definition redraws every field at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyInfo : MonoBehaviour
{
    public Text enemyNameText;
    public Image enemyImage;
    public Text enemyDescriptionText;
    public Text hpTextTop;
    public Text hpTextBottom;
    public Text dmgTextTop;
    public Text dmgTextBottom;

    public GameObject abilityGO_heal;
    public GameObject abilityGO_bloodlust;
    public GameObject abilityGO_fireball;
    public GameObject abilityGO_spawnsMinions;

    private EnemyDefinition definition;
    public EnemyDefinition Definition{
        get{return definition;}
        set{ 
            definition = value;
            Refresh();
        }
    }

    /// <summary>
    /// Requires Definition to be non-null, since the setter calls this right away.
    /// </summary>
    private void Refresh()
    {
        enemyNameText.text = Definition.name;
        enemyImage.sprite = Definition.image;
        // A negative x scale mirrors the image horizontally when flipImage is set.
        enemyImage.transform.localScale = (Definition.flipImage) ? new Vector3(-1f, 1f, 1f) : Vector3.one;
        enemyDescriptionText.text = Definition.description;
        // HP and damage are each written to two text fields with the same value.
        hpTextTop.text = "" + Definition.hp;
        hpTextBottom.text = "" + Definition.hp;
        dmgTextTop.text = "" + Definition.dmg;
        dmgTextBottom.text = "" + Definition.dmg;
        // Each ability icon is shown only when its matching flag is set.
        abilityGO_heal.SetActive(Definition.hasAbilityHeal);
        abilityGO_bloodlust.SetActive(Definition.hasAbilityBloodlust);
        abilityGO_fireball.SetActive(Definition.hasAbilityFireball);
        abilityGO_spawnsMinions.SetActive(Definition.hasAbilitySpawn);
    }
}
