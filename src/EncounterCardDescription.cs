/*
 * Shows an encounter card large with its description; a card not yet encountered keeps its
 * description hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class EncounterCardDescription : MonoBehaviour
{
	public GameObject panel;
	public Image cardImage;
	public Text cardNameText;
	public Text descriptionText;
	public string unknownDescription = "???";

	public void Show(EncounterCardDefinition definition, bool encountered)
	{
		cardImage.sprite = definition.image;
		cardNameText.text = definition.name;
		descriptionText.text = encountered ? definition.infoDescription : unknownDescription;
		panel.SetActive(true);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}
}
