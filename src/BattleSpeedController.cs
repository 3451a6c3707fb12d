/*
 * Cycles battle time speed through 1x, 1.5x and 2x on each button tap and shows the matching
 * label. The control stays hidden until the player's highest quest number is at least 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleSpeedController : MonoBehaviour
{
    public Text speedText;
    private int speedIndex;
    /// <summary>
    /// Labels and speeds are parallel arrays indexed by speedIndex, so both must keep the same
    /// length.
    /// </summary>
    private string[] speed_Names = new string[] { "1x", "1.<size=48>5x</size>", "2x" };
    private float[] speeds = new float[] { 1f, 1.5f, 2f };

    private void Start()
    {
        speedIndex = 0;
        Refresh();
        gameObject.SetActive(Player.Quests.HighestQuestNumber >= 2);
    }

    private void Refresh()
    {
        speedText.text = speed_Names[speedIndex];
        Services.BattleTime.Speed = speeds[speedIndex];
    }

    private void IncreaseSpeedIndex()
    {
        speedIndex++;
        if (speedIndex >= speeds.Length)
            speedIndex = 0;
    }

    #region Button handlers

    public void ChangeSpeedTapped()
    {
        IncreaseSpeedIndex();
        Refresh();
    }

    #endregion
}
