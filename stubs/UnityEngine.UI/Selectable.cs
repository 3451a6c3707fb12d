// Stand-in for Unity's UnityEngine.UI.Selectable: the base of the UI controls (Button, Toggle,
// InputField), which can be made non-interactable.
namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		[SerializeField] bool m_Interactable = true;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
	}
}
