/*
 * Shows a popup and its child text fully opaque the first time it is enabled. After two seconds it
 * fades both to transparent over one second. Once isPopup is set, later enables just make both
 * transparent at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NewPopup : MonoBehaviour 
{
	private Image popup;
	private Text text;
	
	private float speedAnimation = 1;
	private float timeDelay = 2f;

	public bool isPopup;
	
	void OnEnable()
	{
		if(!isPopup)
		{
			popup = GetComponent<Image>();
			text = GetComponentInChildren<Text>();
			
			popup.color = new Color(1f, 1f, 1f, 1f);
			text.color = new Color(1f, 1f, 1f, 1f);
			
			StartCoroutine(Animation());
			
			isPopup = true;
		}
		else
		{
			popup.color = new Color(1f, 1f, 1f, 0);
			text.color = new Color(1f, 1f, 1f, 0);
		}
	}
	
	IEnumerator Animation()
	{
		yield return new WaitForSeconds(timeDelay);
		
		float startTime = Time.time;
		while((Time.time - startTime)*speedAnimation < 1)
		{
			// Alpha is a lerp from 1 to 0 by elapsed seconds times speedAnimation; for example,
			// 0.25 seconds into the fade gives an alpha of 0.75.
			popup.color = new Color(1f, 1f, 1f, Vector2.Lerp(new Vector2(1,0), new Vector2(0, 0), (Time.time - startTime)*speedAnimation).x);
			text.color = new Color(1f, 1f, 1f, Vector2.Lerp(new Vector2(1,0), new Vector2(0, 0), (Time.time - startTime)*speedAnimation).x);
			yield return null;
		}
		
		popup.color = new Color(1f, 1f, 1f, 0);
		text.color = new Color(1f, 1f, 1f, 0);
	}
}
