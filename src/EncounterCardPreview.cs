/*
 * Displays an encounter card's image, name and a question mark that stays visible until the card
 * is marked encountered. Tapping the card opens its description along with its encountered state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EncounterCardPreview : MonoBehaviour
{
	public Image cardImage;
	public Text cardNameText;
	public GameObject questionMark;

	EncounterCardDefinition definition;
	bool encountered;

	public EncounterCardDefinition Definition 
	{ 
		get 
		{
			return definition;
		}
		set
		{
			definition = value;
			Refresh ();
		}
	}

	public bool Encountered
	{ 
		get 
		{
			return encountered;
		}
		set
		{
			// Refreshes only once a definition exists, because Refresh reads Definition.
			if (encountered != value) {
				encountered = value;
				if (Definition != null) {
					Refresh ();
				}
			}
		}
	}
		
	void Refresh()
	{
		cardImage.sprite = Definition.image;
		// imageOffset is a fraction of the image height. Example: height 200 and offset 0.1 put
		// the image at y 20.
		cardImage.rectTransform.localPosition = new Vector3 (0f, cardImage.rectTransform.sizeDelta.y * Definition.imageOffset, 0f);
		cardImage.rectTransform.localScale = Definition.flipImage ? new Vector3 (-1f, 1f, 1f) : Vector3.one;
		cardNameText.text = Definition.name;
		if (Encountered) {
			questionMark.SetActive (false);
		} else {
			questionMark.SetActive (true);
		}
	}

	public void CardTapped()
	{
		ImmortalUI.EncounterCardDescription.Show (Definition, Encountered);
	}
}
