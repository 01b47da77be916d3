/*
 * Stores booleans in PlayerPrefs as ints, 1 for true and 0 for false.
 */
using UnityEngine;


public class PlayerPrefsX 
{
    public static void SetBool(string name, bool booleanValue) 
    {
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }     
    public static bool GetBool(string name) 
    {   
        // A missing key reads as 0, so a missing key and any value other than 1 both give false.
        return PlayerPrefs.GetInt(name) == 1;
    }
    public static bool GetBool(string name, bool defaultValue) 
    {
        if(PlayerPrefs.HasKey(name)) 
        {
            return GetBool(name);
        }  
        return defaultValue;
    }
}
