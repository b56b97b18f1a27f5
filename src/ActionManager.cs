using com.syderex.StarGame;
using UnityEngine;

/// <summary>
/// Attaches to a GameObject but does nothing at Start or on each frame.
/// </summary>
public class ActionManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
