/*
 * Shows dealt gain cards in a fixed row of slots and requests a new card whenever one is played. A
 * dealt card fills the first inactive slot. A played card frees its slot, and the definitions
 * still showing are passed to the dealer as forbidden so that the next card differs from them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CardHolder : MonoBehaviour
{
    public BattleGainCard[] cards;
    public AudioSource cardDealtAudio;
    private List<GainCardDefinition> forbiddenCards = new List<GainCardDefinition>();

    #region MonoBehaviour

    private void Start()
    {
        for (int i = 0; i < cards.Length; i++)
            cards[i].CardWasPlayed += CardWasPlayed;
        HideCards();
        BattleManager.Instance.dealer.CardDealt += CardDealt;
    }

    private void HideCards()
    {
        for (int i = 0; i < cards.Length; i++)
            cards[i].gameObject.SetActive(false);
    }

    #endregion

    #region Card dealt

    private void CardDealt(GainCardDefinition def)
    {
        for (int i = 0; i < cards.Length; i++){
            // If every slot is active, the dealt card is dropped without being shown.
            if (!cards[i].gameObject.activeSelf){
                cards[i].gameObject.SetActive(true);
                cards[i].Definition = def;
                cards[i].PlayGainedAnim();
                cardDealtAudio.pitch = Random.Range(0.8f, 1.2f);
                cardDealtAudio.Play();
                break;
            }
        }
    }

    #endregion

    #region Card played

    private void CardWasPlayed(BattleGainCard playedCard)
    {
        foreach (BattleGainCard card in cards){
            if (card.Equals(playedCard))
                card.gameObject.SetActive(false);
        }

        // The list is reused across plays, so it is cleared before refilling; the dealer also
        // appends its own next card to it.
        forbiddenCards.Clear();
        foreach (BattleGainCard card in cards){
            if (card.gameObject.activeSelf)
                forbiddenCards.Add(card.Definition);
        }
        BattleManager.Instance.dealer.DealNextCard(forbiddenCards);
    }

    #endregion
}
