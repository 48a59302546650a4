/*
 * Loads the PlayScene scene as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;    //これが必要。

public class DebugScript : MonoBehaviour {

	void Start () {
    SceneManager.LoadScene("PlayScene");
	}

	void Update () {
	}
}
