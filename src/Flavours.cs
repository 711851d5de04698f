/*
 * At scene start, shows the flavour object at index AppController.flavourNoSelected, which
 * FlavourScroller sets; the index must lie within the flavour array.
 */
using UnityEngine;

[System.Serializable]
public class Flavours : MonoBehaviour {

	public GameObject[] flavour;

	public virtual void Start() {
	
		Debug.Log("AppController.flavourNoSelected : " + AppController.flavourNoSelected);
		flavour[AppController.flavourNoSelected].SetActive(true);
	}
	
	public virtual void Update() {}
}
