/*
 * Applies the configured sorting layer name and order to this object's Renderer at Start, and
 * again whenever UpdateSorting is called.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class RendererSortingLayer : MonoBehaviour
{
	public int sortingOrder;
	public string sortingLayerName = "Default";

	private void Start()
	{
		UpdateSorting();
	}

	public void UpdateSorting()
	{
		GetComponent<Renderer>().sortingLayerName = sortingLayerName;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}
