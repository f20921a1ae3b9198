/*
 * Holds references to a car's turn signals, brake lights and collider objects.
 */
using UnityEngine;

public class ElementsCar : MonoBehaviour 
{
	public GameObject turnSignalLeft;
	public GameObject turnSignalRight;

	public GameObject stopSignals;

	public GameObject collider;
}
