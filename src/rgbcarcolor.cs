/*
 * Binds one NGUI slider to one colour channel of the selected car, saving the value and repainting
 * the car through colorselect.
 */
using UnityEngine;

public class rgbcarcolor : MonoBehaviour {
	
	public enum RGB {r,g,b};
	public RGB rgb;
	public GameObject colorSelect;
	
	private float colorvalue;
	
	private int selectedCar;
	
	void OnEnable () {
	
		selectedCar = PlayerPrefs.GetInt("selectedcar");
		// The key joins index, channel name and c, e.g. car 2 with g gives 2gc, the same keys
		// colorselect reads.
		GetComponent<UISlider>().value = PlayerPrefs.GetFloat(selectedCar + "" + rgb + "c", 1);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void onValueChange () {
		
		colorvalue = GetComponent<UISlider>().value;
		PlayerPrefs.SetFloat(selectedCar + "" + rgb + "c", colorvalue);
		colorSelect.GetComponent<colorselect>().SetColor(new Color(PlayerPrefs.GetFloat(selectedCar + "rc",1), PlayerPrefs.GetFloat(selectedCar + "gc",1), PlayerPrefs.GetFloat(selectedCar + "bc",1)));
	}
}
