/*
 * Arranges the active target transforms in centred rows in the parent's local space. Each row
 * holds at most maxObjectsOnRow objects, or all of them in one row when that value is zero or
 * less. Rows stack downward in a block centred vertically on offset. UpdateLayout runs
 * automatically only in Start, so call it again after targets are added, cleared or toggled.
 */
using System.Collections.Generic;
using UnityEngine;


public class CenterHorizontalLayout : MonoBehaviour {

	public float objectWidth = 1f;
	public float objectHeight = 1f;
	
	public Transform[] targetObjects;
	private List<Transform> activeTargetObjects = new List<Transform>();
	
	public int maxObjectsOnRow;
	public Vector3 offset = Vector3.zero;

	void Start () {
		UpdateLayout();
	}

	public void UpdateLayout(){
		UpdateActiveTargetObjects();

		int numOfReqChilds = activeTargetObjects.Count;
		int curNumOfReqChilds = numOfReqChilds;
		int numOfRows = 1;
		
		if(maxObjectsOnRow > 0){
			numOfRows = Mathf.CeilToInt((float)numOfReqChilds/maxObjectsOnRow);
			curNumOfReqChilds = Mathf.Min(numOfReqChilds, maxObjectsOnRow);
		}
		
		// For example, 5 objects at 3 per row and width 1 give two rows: x -1, 0, 1 at y 0.5, then
		// x -0.5, 0.5 at y -0.5.
		float width = -1f*(curNumOfReqChilds-1)/2f*objectWidth;
		float height = (numOfRows-1)/2f * objectHeight;
		
		int j=0;
		
		foreach(Transform tr in activeTargetObjects){
			tr.localPosition = new Vector3(width, height, 0) + offset;
			numOfReqChilds--;
			width += objectWidth;
			j++;
			
			if(maxObjectsOnRow > 0){
				if(j == maxObjectsOnRow){
					curNumOfReqChilds = Mathf.Min(numOfReqChilds, maxObjectsOnRow);
					width = -1f*(curNumOfReqChilds-1)/2f*objectWidth;
					height -= objectHeight;
					j = 0;
				}
			}
		}
	}

	/// <summary>
	/// Inactive objects are skipped, so they leave no gap in the layout.
	/// </summary>
	void UpdateActiveTargetObjects(){
		activeTargetObjects.Clear();
		foreach(Transform t in targetObjects){
			if(t.gameObject.activeInHierarchy){
				activeTargetObjects.Add(t);
			}
		}
	}

	public void AddTargetObject(Transform targetObject, bool reparent = true){
		Transform[] newTargetObjects = new Transform[targetObjects.Length+1];
		for(int i = 0; i<targetObjects.Length; i++){
			newTargetObjects[i] = targetObjects[i];
		}
		newTargetObjects[newTargetObjects.Length-1] = targetObject;
		
		if(reparent){
			targetObject.SetParent(this.transform, false);
		}

		targetObjects = newTargetObjects;
	}
	
	public void ClearTargets(){
		targetObjects = new Transform[0];
	}
}
