/*
 * Title screen handlers: a screen tap loads the roulette scene, but only after Unity's splash
 * screen has finished, and the privacy button opens an external web page.
 */
using UnityEngine;
using UnityEngine.Rendering;			//スプラッシュスクリーンステータス
using UnityEngine.SceneManagement;		//SceneManager

//--------------------------------------------------------------
// タイトル画面制御
//--------------------------------------------------------------
public class TitleScript : MonoBehaviour {
	void Start () {
	}

	void Update () {
	}

	/* 画面％ボタン押下 */
	public void Screen_Click(){
		if( SplashScreen.isFinished == true ){
			SceneManager.LoadScene("roulette");
		}
	}

	/* プライバシーボタン押下 */
	public void PrivacyClick(){
		Application.OpenURL("https://www.sample-studio.example/app/coinroulette/");
	}
}
