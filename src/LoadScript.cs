using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Boot scene whose only job is loading "title" on its first Start.
/// </summary>
public class LoadScript : MonoBehaviour {

    // Start is called before the first frame update
    void Start() {

      // 次のシーンをロード
      SceneManager.LoadScene("title");

    }

}
