/*
 * At scene start, turns dragging back on and leaves eating mode, using the shared AppController
 * flags.
 */
using UnityEngine;

[System.Serializable]
public class Reset : MonoBehaviour {
	
	public virtual void Start() {
		AppController.itemDrag = true;

		AppController.isEating = false;
	}
	
	public virtual void Update() {}
	
}
