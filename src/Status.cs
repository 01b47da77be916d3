using UnityEngine;

/// <summary>
/// The enemy's health; under 100 it is injured.
/// </summary>
public class Status : MonoBehaviour 
{
	public int hp = 100;
}
