/*
 * Shows what an opened chest gave: its gold, its gems and each card with how many came.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ChestRewardScreen : MonoBehaviour
{
	public GameObject panel;
	public Text chestNameText;
	public Image chestImage;
	public Text goldText;
	public Text gemsText;
	public Text cardsText;

	/// <summary>
	/// Each card becomes a line of its name and count, such as "Name x3", and the newline after the
	/// last line is trimmed.
	/// </summary>
	public void Show(Chest chest)
	{
		OverPanels.EnableOverPanel(true);
		chestNameText.text = chest.SizeDefinition.sizeName;
		chestImage.sprite = chest.SizeDefinition.image;
		goldText.text = "+" + chest.Gold.GetFormatedAmount();
		gemsText.text = "+" + chest.Gems.GetFormatedAmount();

		StringBuilder cards = new StringBuilder();
		foreach (var card in chest.Cards){
			cards.AppendLine(card.Key.name + " x" + card.Value);
		}
		cardsText.text = cards.ToString().TrimEnd();

		panel.SetActive(true);
	}

	public void Hide()
	{
		// Hide must run after Show, since Show enables the over panel and only this disables it
		// again.
		OverPanels.DisableOverPanel();
		panel.SetActive(false);
	}
}
