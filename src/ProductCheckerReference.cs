/*
 * Holds slow-motion, nitro and freeride prices plus shop, no-money menu and odometer references.
 */
using UnityEngine;

public class ProductCheckerReference : MonoBehaviour 
{
	
	public int slowmotionPrice;
	public int nitroPrice;
	public int freeridePrice;
	
	public GameObject noMoneyMenu;
	public GameObject shopMenu;
	
	public GameObject odometer;

	void Start () 
	{
	
	}
}
