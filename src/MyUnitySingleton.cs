using UnityEngine;

/// <summary>
/// The first instance survives scene loads; any later copy destroys itself.
/// </summary>
public class MyUnitySingleton : MonoBehaviour
{
	private static MyUnitySingleton instance = null;
	
	public static MyUnitySingleton Instance
	{
		get { return instance; }
	}
	
	void Awake(){
		if( instance != null && instance != this )
		{
			// This should not happen, but if it somehow does, destroy the new object and keep the old one.
			Destroy( this.gameObject );
			// Returning here keeps the duplicate from overwriting instance.
			return;
		}
		
		// Make this object the only instance
		instance = this;
		// Don't destroy this object when loading a new level
		DontDestroyOnLoad( this.gameObject );
	}
	

}
