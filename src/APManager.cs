using UnityEngine;


///<summary>
/// Starts the plugin together with the GDPR consent prompt on the Unity side.
///</summary>
public class APManager : MonoBehaviour
{
	/// <summary>
	/// Runs in Start, so TCManager's Start sees this component and defers to it.
	/// </summary>
	private void Start()
	{
		TCPlugin.InitWithGDPR();
	}
}
