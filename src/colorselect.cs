/*
 * Holds one material per car and paints the selected car: OnEnable loads its saved RGB, each
 * channel defaulting to 1, into the material, and SetColor applies and caches a new colour for
 * that same car.
 */
using UnityEngine;

public class colorselect : MonoBehaviour
{
	public GameObject garage;
	
	[System.Serializable]
	public class MenuCars
	{
		public string name;
		public Material material;
		public Color color = new Color(1f,1f,1f);
	}
	public MenuCars[] cars;
	
	private int selectedCar;

	void OnEnable()
	{
		selectedCar = PlayerPrefs.GetInt("selectedcar");
		cars[selectedCar].color = new Color(PlayerPrefs.GetFloat(selectedCar + "rc",1), PlayerPrefs.GetFloat(selectedCar + "gc",1), PlayerPrefs.GetFloat(selectedCar + "bc",1));
		cars[selectedCar].material.SetColor("_Color", cars[selectedCar].color);
	}
	
	void Start ()
	{	
	}
	
	void Update ()
	{
		
	}
	
	public void SetColor(Color color)
	{
		
		cars[selectedCar].material.SetColor("_Color", color);
		cars[selectedCar].color = color;
	}
}
