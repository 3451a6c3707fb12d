/*
 * A shop item that folds away while it has nothing to offer: collapsed it hides its content and
 * takes no height in the list, expanded it shows the content at expandedHeight.
 */
using UnityEngine;

public class ExpandableItem : MonoBehaviour
{
	public GameObject content;
	public float expandedHeight = 300f;

	public void ToggleExpand(bool expand)
	{
		RectTransform rectTransform = (RectTransform)transform;
		rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, expand ? expandedHeight : 0f);
		content.SetActive(expand);
	}
}
