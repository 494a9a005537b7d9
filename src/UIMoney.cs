/*
 * Skips BaseUI's OnEnable and opens the requested next UI at once, without waiting.
 */
using UnityEngine;
using System.Collections;

public class UIMoney : BaseUI {
	public override void OnEnable () {

	}

	public override IEnumerator WaitNextUI (int number) {
		nextUI [number].gameObject.SetActive (true);
		yield return null;
	}
}
