/*
 * Extends BaseUI with a rateUs object and a static counter that starts at 0.
 */
using UnityEngine;

public class RateUsUI : BaseUI {
	public GameObject rateUs;
	public static int countRateUs = 0;

	public override void OnEnable () {
		base.OnEnable ();
	}
}
