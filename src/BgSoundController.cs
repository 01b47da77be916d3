/*
 * Keeps one persistent instance: in Awake any later copy destroys its own object, while the first
 * one survives scene loads.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour {
	//单例  
	private static BgSoundController instance = null;  
	public static BgSoundController Instance{  
		get{  
			return instance;  
		}  
	}  
	void Awake () {  
		if (instance != null && instance != this) {  
			Destroy (this.gameObject);  
			return;  
		} else {  
			instance = this;  
		}  
		DontDestroyOnLoad (this.gameObject);  
	}  

}
