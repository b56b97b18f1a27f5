using UnityEngine;
using Umeng;

using com.syderex.StarGame;

public class KMPreLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Launch only forwards to the "Menus" scene, which must be in the build settings.
		Application.LoadLevel("Menus");
	}
}
