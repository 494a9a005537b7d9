/*
 * Holds the skin's main-menu sprites as inspector-set fields. It registers itself as
 * GamePlay.mainPool on Awake so that other code can reach them through that static reference.
 */
using UnityEngine;

public class MainPool : MonoBehaviour
{
	public Sprite background;
	public Sprite cube;
	public Sprite dib1,dib2;
	public Sprite button1, button2;
	public Sprite shortButton1, shortButton2;
	public Sprite popupExit;
	public Sprite popupBuying;
	public Sprite closeButton1;
	public Sprite closeButton2;
	public Sprite pannelMoney;
	public Sprite backBuying;
	public Sprite buyButton1;
	public Sprite buyButton2;
	public Sprite buyPannel;
	public Sprite winPopup;
	public Sprite border;

	public Sprite[] arrows;
	public Sprite[] loaders;
	public Sprite[] vk;
	public Sprite[] fb;
	public Sprite[] noAds;

	void Awake()
	{
		GamePlay.mainPool = this;
	}
}
