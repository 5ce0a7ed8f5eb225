using UnityEngine;

///<summary>
/// This class controls the initialisation of the TypeCore Java plugin.
/// When an APManager is present it handles the initialisation,
/// so this object is destroyed instead.
///</summary>
public class TCManager : MonoBehaviour
{
	private void Start()
	{
		// Must check before initialising; both managers starting would run the helper twice.
		if (FindObjectOfType(typeof(APManager)))
		{
			Destroy(gameObject);
		}
		else
		{
			// Only reached when no APManager exists, so the Java helper is started once rather
			// than twice.
			TCPlugin.Init();
		}
	}
}
