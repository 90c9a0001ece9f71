using UnityEngine;

using UnityEngine.SceneManagement;

/// <summary>
/// Relay scene that loads "game" as soon as it starts.
/// </summary>
public class GodScript : MonoBehaviour {

  // Start is called before the first frame update
  void Start() {

    SceneManager.LoadScene("game");

  } // Start

}
