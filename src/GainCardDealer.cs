/*
 * Deals gain cards from the avatar's hand in random order and announces which card comes next. A
 * RandomDeck yields indexes into a copy of the hand. Each deal fires CardDealt with the current
 * next card, then picks a new next card outside the forbidden set whenever such a card exists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using BrivaVia;

public class GainCardDealer : MonoBehaviour {

    public event Action<GainCardDefinition> NextCardChanged;
    public event Action<GainCardDefinition> CardDealt;

    private List<GainCardDefinition> dealableCards;
    private GainCardDefinition nextCardDef;
    private RandomDeck deck;
    private List<GainCardDefinition> permittedCards = new List<GainCardDefinition>();

    public GainCardDefinition NextCardDef{
        get{ return nextCardDef; }
        private set{
            if (nextCardDef != value){
                nextCardDef = value;
                if (NextCardChanged != null)
                    NextCardChanged(nextCardDef);
            }
        }
    }

    public int CardToDeal{
        // At most four cards are dealt at the start, or fewer if the hand is smaller.
        get{ return Mathf.Min(4, dealableCards.Count); }
    }

    private void Start()
    {
        // Requires at least one card in hand, since the first next card is drawn here.
        dealableCards = new List<GainCardDefinition>(Player.AdventureAvatar.GetCardsInHand());
        deck = RandomDeck.FromDeckSize(dealableCards.Count, true);
        this.NextCardDef = dealableCards[deck.Next()];
    }

    public IEnumerator DealInitCardsCoroutine(float delay)
    {
        for (int i = 0; i < CardToDeal; i++){
            yield return new WaitForSeconds(delay);
            DealNextCard(new List<GainCardDefinition>());
        }
    }

    public void DealNextCard(List<GainCardDefinition> forbiddenCards)
    {
        if (CardDealt != null)
            CardDealt(NextCardDef);

        // The caller's list is modified: the card just dealt is added so that it is not picked
        // again right away.
        forbiddenCards.Add(NextCardDef);
        permittedCards.Clear();

        foreach (GainCardDefinition card in dealableCards){
            if (!forbiddenCards.Contains(card))
                permittedCards.Add(card);
        }

        // When every card is forbidden, any draw is accepted, even a repeat.
        if (permittedCards.Count == 0){
            NextCardDef = dealableCards[deck.Next()];
        }else{
            GainCardDefinition nextCard;
            // Keeps drawing until the card's id matches a permitted one; with 3 cards and 2
            // forbidden, only the third card can end the loop.
            do{
                nextCard = dealableCards[deck.Next()];
            }while(!IsCardContained(nextCard, permittedCards));
            NextCardDef = nextCard;
        }
    }

    private bool IsCardContained(GainCardDefinition card, List<GainCardDefinition> cards)
    {
        foreach (GainCardDefinition testCard in cards){
            // Cards are matched by id rather than by reference, unlike the Contains check above.
            if (card.id == testCard.id)
                return true;
        }
        return false;
    }
}
