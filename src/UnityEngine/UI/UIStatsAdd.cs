/*
 * Adds one to a number shown in a Text field each time its button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class UIStatsAdd : MonoBehaviour
    {
        //Value text field
        [SerializeField]
        Text m_ValueText;

        public void OnButtonPress ()
        {
            if (m_ValueText == null)
                return;
            // The text must be an integer, or int.Parse throws. "7" becomes "8".
            m_ValueText.text = (int.Parse(m_ValueText.text) + 1).ToString();
        }
    }
}
