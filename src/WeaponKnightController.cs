/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class WeaponKnightController : MonoBehaviour {
	void Start()
	{
	}
	
	void Update()
	{
	}
}
