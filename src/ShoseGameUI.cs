/*
 * Adds nothing to BaseUI; all behaviour comes from the base class.
 */
using UnityEngine;

public class ShoseGameUI : BaseUI {
	
}
