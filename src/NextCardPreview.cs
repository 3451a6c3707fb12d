/*
 * Keeps a preview card showing the dealer's next card, set to the current value on Start and
 * updated on each change.
 */
using UnityEngine;

public class NextCardPreview : MonoBehaviour {

    public BattleGainCard cardPreview;

    private void Start()
    {
        BattleManager.Instance.dealer.NextCardChanged += NextCardChanged;
        NextCardChanged(BattleManager.Instance.dealer.NextCardDef);
    }

    private void OnDestroy()
    {
        if (BattleManager.Instance != null)
            BattleManager.Instance.dealer.NextCardChanged -= NextCardChanged;
    }

    private void NextCardChanged(GainCardDefinition def)
    {
        cardPreview.Definition = def;
    }
}
