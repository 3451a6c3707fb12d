/*
 * Draws card indices 0..DeckSize-1 without repeats until all are drawn. Each slot in deck is true
 * while that card is still available, and AvailableCards counts those slots. Shuffle marks all
 * slots true again, and Next picks the r-th available slot. When the deck is empty, Next either
 * reshuffles and draws or returns -1. Instances come only from FromDeckSize, which rejects sizes
 * below 1.
 */
using UnityEngine;

namespace BrivaVia
{
    public class RandomDeck
    {
        //
        // A deck that allows to randomly draw cards without repetitions until you reach the deck size
        // Useful in contexts like random collectable drops where you can get a random collectable, but can't
        // get a collectable of type B until you've gotten 1 collectable of each type, for example
        //

        private int deckSize;
        private bool autoReshuffle;
        private int availableCards;
        private bool[] deck;

        /// <summary>
        /// Private so that FromDeckSize's size check always runs first.
        /// </summary>
        private RandomDeck(int size, bool autoReshuffle)
        {
            DeckSize = size;
            AutoReshuffle = autoReshuffle;
            Shuffle();
        }

        public int DeckSize
        {
            get { return deckSize; }
            private set { deckSize = value; }
        }

        public bool AutoReshuffle
        {
            get { return autoReshuffle; }
            private set { autoReshuffle = value; }
        }

        public int AvailableCards
        {
            get { return availableCards; }
            private set { availableCards = value; }
        }

        public static RandomDeck FromDeckSize(int size, bool autoReshuffle)
        {
            if (size <= 0)
            {
                Debug.LogError("Deck size must be at least 1");
                return null;
            }
            else
            {
                return new RandomDeck(size, autoReshuffle);
            }
        }

        public void Shuffle()
        {
            // The array is reused when its length still matches, so reshuffling allocates nothing.
            if (deck == null || deck.Length != DeckSize)
            {
                deck = new bool[DeckSize];
            }

            for (int i = 0; i < deck.Length; i++)
            {
                deck[i] = true;
            }

            AvailableCards = DeckSize;
        }

        public int Next()
        {
            if (AvailableCards <= 0)
            {
                if (AutoReshuffle)
                {
                    Shuffle();
                    // Shuffle resets AvailableCards to DeckSize, which is at least 1, so this
                    // recursive call draws a card instead of recursing again.
                    return Next();
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                // r is a rank among the remaining cards. With slots [true,false,true] and r = 1,
                // the scan counts slot 0 (r becomes 0), skips the drawn slot 1 and returns 2.
                var r = Random.Range(0, AvailableCards);
                AvailableCards--;

                for (int i = 0; i < deck.Length; i++)
                {
                    if (deck[i])
                    {
                        if (r <= 0)
                        {
                            deck[i] = false;
                            return i;
                        }

                        r--;
                    }
                }

                // Reached only if AvailableCards disagrees with the number of true slots.
                Debug.LogError("Deck corrupted");
                return -1;
            }
        }

        public static void TestDeck(RandomDeck deck, int draws)
        {
            Debug.Log("Deck size: " + deck.DeckSize);
            for (int i = 0; i < draws; i++)
            {
                Debug.Log("Draw_" +i + " -> " + deck.Next());
            }
        }
    }
}
