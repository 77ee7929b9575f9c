/*
 * Unity component whose Start and Update callbacks are empty, so it adds no behaviour.
 */
using UnityEngine;

public class CarNewGUI : MonoBehaviour
{
	
	
	void Start()
	{
	
	}
	
	void Update()
	{
		
	}

}
