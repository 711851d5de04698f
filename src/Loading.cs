/*
 * Start runs as a coroutine: after five seconds it loads the scene with build index btn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Loading : MonoBehaviour {
	public int btn;

	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(5f);
		Application.LoadLevel(btn);
	}
}
