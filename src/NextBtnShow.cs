/*
 * NextBtn shows the nextBtn object; nothing in this class calls it.
 */
using UnityEngine;

[System.Serializable]
public class NextBtnShow : MonoBehaviour {
	
	public GameObject nextBtn;
	
	public virtual void Start() {
		
	}
	
	public virtual void Update() {}
	public virtual void NextBtn() {
			
			nextBtn.SetActive(true);
	}
}
