/*
 * Drives the garage car menu, tracking currentCar for the car on show and selectedCar for the one
 * chosen to drive. OnEnable restores the saved choice, NextCar and PrevCar cycle the viewed car,
 * and BuyCar and SelectCar write purchases and the choice to PlayerPrefs. Each navigation step
 * shows only the viewed menu model, applies its stored colour to the matching colorselect material
 * and calls ButtonsUpdate to decide which of buy, select, customise and price is visible.
 */
using UnityEngine;

public class carselector : MonoBehaviour
{
	public GameObject garage;
	public GameObject colorPanel;
	public GameObject buyButton;
	public GameObject selectButton;
	public GameObject customizeButton;
	
	public GameObject carName;
	public GameObject priceValue;
	public GameObject priceGO;
	
	public GameObject selectedGameCar;
	
	/// <summary>
	/// Index of the car chosen to drive, mirrored in the selectedcar key; it may differ from
	/// currentCar while browsing.
	/// </summary>
	private int selectedCar;
	private int currentCar;
	/// <summary>
	/// Ownership flag of the viewed car, read from currentcar&lt;index&gt;status: 0 means not
	/// bought, 1 means bought.
	/// </summary>
	private int carStatus;
	private int points;	
	
	/// <summary>
	/// Per-car entry; its index in menuCars is the car index used in every PlayerPrefs key and in
	/// colorselect.cars.
	/// </summary>
	[System.Serializable]
	public class MenuCars
	{
		public string name;
		public GameObject menuCar;
		public GameObject gameCar;
		public GameObject gameCarCamera;
		public GameObject hands;
		public GameObject dashboard;
		public int cost;
	}
	public MenuCars[] menuCars;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		// P adds 10000 to the stored record and O clears every PlayerPrefs key; both then set
		// FlatOdometer.needUpdatePoints.
		if (Input.GetKeyDown("p"))
		{
			points = PlayerPrefs.GetInt("highwayracer_record");
			PlayerPrefs.SetInt("highwayracer_record", points + 10000);
			points = PlayerPrefs.GetInt("highwayracer_record");
	
			FlatOdometer.needUpdatePoints = true;
	    }
		if (Input.GetKeyDown("o"))
		{
			PlayerPrefs.DeleteAll();
			FlatOdometer.needUpdatePoints = true;	
		}
	}
	
	public void OnEnable()
	{
		// Missing keys read as 0, so with no saved data car 0 is both viewed and selected.
		selectedCar = PlayerPrefs.GetInt("selectedcar");
		points = PlayerPrefs.GetInt("highwayracer_record");
		currentCar = selectedCar;
		// Colour keys are the index plus rc, gc or bc, e.g. 2rc; each channel defaults to 1, so an
		// unsaved car shows white.
		colorPanel.GetComponent<colorselect>().cars[currentCar].material.SetColor("_Color", new Color(PlayerPrefs.GetFloat(currentCar + "rc",1), PlayerPrefs.GetFloat(currentCar + "gc",1), PlayerPrefs.GetFloat(currentCar + "bc",1)));
		carStatus = PlayerPrefs.GetInt("currentcar" + currentCar + "status");
		
		carName.GetComponent<UILabel>().text = menuCars[currentCar].name;
		
		garage.SetActive(true);
		
		for (int i = 0; i <= menuCars.Length - 1; i++)
		{
			menuCars[i].menuCar.SetActive(false);
		}
		// Sets _Intensity to 0 on the game car's brakeLights while it is shown in the menu.
		menuCars[selectedCar].gameCar.GetComponent<BrakeLights>().brakeLights.SetFloat("_Intensity", 0f);
		menuCars[selectedCar].menuCar.SetActive(true);
		
		selectedGameCar = menuCars[selectedCar].gameCar;
		ButtonsUpdate();
	}
	
	public void NextCar()
	{
		for (int i = 0; i <= menuCars.Length - 1; i++)
		{
			menuCars[i].menuCar.SetActive(false);
		}
		currentCar++;
		// Wraps past the end: with three cars, index 2 steps to 3 and resets to 0.
		if (currentCar > menuCars.Length - 1) currentCar = 0;
		colorPanel.GetComponent<colorselect>().cars[currentCar].material.SetColor("_Color", new Color(PlayerPrefs.GetFloat(currentCar + "rc",1), PlayerPrefs.GetFloat(currentCar + "gc",1), PlayerPrefs.GetFloat(currentCar + "bc",1)));
		carStatus = PlayerPrefs.GetInt("currentcar" + currentCar + "status");
		carName.GetComponent<UILabel>().text = menuCars[currentCar].name;
		ButtonsUpdate();
		menuCars[currentCar].gameCar.GetComponent<BrakeLights>().brakeLights.SetFloat("_Intensity", 0f);
		menuCars[currentCar].menuCar.SetActive(true);
		// Stores the viewed index under currentcar, a key separate from the selectedcar key that
		// SelectCar writes.
		PlayerPrefs.SetInt("currentcar", currentCar);
	}
	
	public void PrevCar()
	{
		for (int i = 0; i <= menuCars.Length - 1; i++)
		{
			menuCars[i].menuCar.SetActive(false);
		}
		currentCar--;
		// Wraps below zero to the last index, e.g. 0 becomes 2 with three cars.
		if (currentCar < 0) currentCar = menuCars.Length - 1;
		colorPanel.GetComponent<colorselect>().cars[currentCar].material.SetColor("_Color", new Color(PlayerPrefs.GetFloat(currentCar + "rc",1), PlayerPrefs.GetFloat(currentCar + "gc",1), PlayerPrefs.GetFloat(currentCar + "bc",1)));
		carStatus = PlayerPrefs.GetInt("currentcar" + currentCar + "status");
		carName.GetComponent<UILabel>().text = menuCars[currentCar].name;
		ButtonsUpdate();
		menuCars[currentCar].gameCar.GetComponent<BrakeLights>().brakeLights.SetFloat("_Intensity", 0f);
		menuCars[currentCar].menuCar.SetActive(true);
		PlayerPrefs.SetInt("currentcar", currentCar);
	}
	
	public void BuyCar()
	{
		points = PlayerPrefs.GetInt("highwayracer_record");
		// Deducts the price from the saved record; e.g. 12000 points and a cost of 5000 leave
		// 7000.
		PlayerPrefs.SetInt("highwayracer_record", points - menuCars[currentCar].cost);
		PlayerPrefs.SetInt("currentcar" + currentCar + "status", 1);
		// carStatus is set before SelectCar so its ButtonsUpdate skips the price branches, even
		// though points is only re-read afterwards.
		carStatus = 1;
		FlatOdometer.needUpdatePoints = true;
		SelectCar();
		points = PlayerPrefs.GetInt("highwayracer_record");
		SynchronizationManager.obj.StartSyncronize();
	}
	
	public void SelectCar()
	{
		PlayerPrefs.SetInt("selectedcar", currentCar);
		selectedCar = currentCar;
		selectedGameCar = menuCars[selectedCar].gameCar;
		ButtonsUpdate();
	}
	
	public void ChangeColor()
	{
		// Hides the buy and select buttons and leaves only the selected car's model beside the
		// colour panel, then disables this selector.
		buyButton.SetActive(false);
		selectButton.SetActive(false);
		// Enabling colorPanel runs colorselect.OnEnable, which loads the stored colour of the
		// selected car.
		colorPanel.SetActive(true);
		for (int i = 0; i <= menuCars.Length - 1; i++)
		{
			menuCars[i].menuCar.SetActive(false);
		}	
		menuCars[selectedCar].menuCar.SetActive(true);
		customizeButton.SetActive(true);
		gameObject.SetActive(false);
	}
	
	public void UpdateAfterInApp()
	{
		 // Writes the viewed car as the selected one first, so the rest reloads state as OnEnable
		 // would with that choice.
		 PlayerPrefs.SetInt("selectedcar", currentCar);
		 selectedCar = PlayerPrefs.GetInt("selectedcar");
		 points = PlayerPrefs.GetInt("highwayracer_record");
		 currentCar = selectedCar;
		 colorPanel.GetComponent<colorselect>().cars[currentCar].material.SetColor("_Color", new Color(PlayerPrefs.GetFloat(currentCar + "rc",1), PlayerPrefs.GetFloat(currentCar + "gc",1), PlayerPrefs.GetFloat(currentCar + "bc",1)));
		 carStatus = PlayerPrefs.GetInt("currentcar" + currentCar + "status");
		
		carName.GetComponent<UILabel>().text = menuCars[currentCar].name;
		
		for (int i = 0; i <= menuCars.Length - 1; i++)
		{
			menuCars[i].menuCar.SetActive(false);
		}
		menuCars[currentCar].gameCar.GetComponent<BrakeLights>().brakeLights.SetFloat("_Intensity", 0f);
		menuCars[selectedCar].menuCar.SetActive(true);
		
		selectedGameCar = menuCars[selectedCar].gameCar;
		ButtonsUpdate();
	}
	
	public void ButtonsUpdate()
	{
		// Car 0 never shows a price: it offers select when another car is chosen and customise
		// when it is the chosen one.
		if (currentCar == 0 && currentCar != selectedCar)
		{
			buyButton.SetActive(false);
			selectButton.SetActive(true);
			customizeButton.SetActive(false);
			priceGO.SetActive(false);
		}
		else
		if (currentCar == 0 && currentCar == selectedCar)
		{
			buyButton.SetActive(false);
			selectButton.SetActive(false);
			customizeButton.SetActive(true);
			priceGO.SetActive(false);
		}
		else
		if (menuCars[currentCar].cost > points && carStatus == 0)
		{
			// Unowned and unaffordable: only the price is shown, e.g. cost 5000 with 3000 points.
			buyButton.SetActive(false);
			selectButton.SetActive(false);
			customizeButton.SetActive(false);
			priceValue.GetComponent<UILabel>().text = menuCars[currentCar].cost.ToString();
			priceGO.SetActive(true);
		}
		else
		if (menuCars[currentCar].cost <= points && carStatus == 0)
		{
			buyButton.SetActive(true);
			selectButton.SetActive(false);
			customizeButton.SetActive(false);
			priceValue.GetComponent<UILabel>().text = menuCars[currentCar].cost.ToString();
			priceGO.SetActive(true);
		}
		else
		if (carStatus == 1 && currentCar != selectedCar)
		{
			buyButton.SetActive(false);
			selectButton.SetActive(true);
			customizeButton.SetActive(false);
			priceGO.SetActive(false);
		}
		else
		{
			// Remaining case, the owned car already chosen: offer customise.
			buyButton.SetActive(false);
			selectButton.SetActive(false);
			customizeButton.SetActive(true);
			priceGO.SetActive(false);
		} 
	}
}
