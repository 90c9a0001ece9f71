/*
 * Runs a short matching minigame. The start coroutine blocks input while music and panels change,
 * then builds three empty slots at the top and three pieces at the bottom and adds spark
 * particles. Pointer-enter on a piece selects it and marks it with a particle. Pointer-enter on an
 * empty slot that has the same name then fills the slot, removes the piece and counts down
 * clearCount. At zero, GameClear fades the music, awards coins, shows okPanel with coin particles,
 * and OK_PanelClick_1 loads either the god scene or the roulette scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class GameScript : MonoBehaviour {

  public GameObject canvas;
  public GameObject godText;
  public GameObject godPrefab;
  public GameObject selParticle;
  public GameObject godParticle;
  public GameObject sparkParticle;
  public GameObject coinParticle;
  /// <summary>
  /// Every coin particle system gets this same material asset.
  /// </summary>
  public Material coinMaterial;

  public GameObject godPanel;
  public GameObject okPanel;
  public Text coinText;

  // GAME開始フラグ
  private bool gameStart;
  // GAME終了フラグ
  private bool gameEnd;

  // 選択オブジェクト
  private GameObject selectObj;
  // カーソルオブジェクト
  private GameObject cursorObj;

  // 取得済みチェック
  private bool selectItem;

  // パーティクル関連チェック
  private GameObject selPt;
  /// <summary>
  /// Slot images are kept so ItemDraw can reset them, and the spark and coin particle systems are
  /// kept so later steps can destroy them.
  /// </summary>
  private GameObject[] viewObj = new GameObject[3];
  private GameObject[] sparkPt = new GameObject[3];
  private GameObject[] coinPt = new GameObject[3];

  // ゲームクリア回数
  private int clearCount = 3;

  // 表示オフセット
  private int[,] ViewPos = {
    {-300, 380},
    {0, 380},
    {300, 380},
  };
  /// <summary>
  /// Pieces share the slot columns (x -300, 0, 300) but sit at y -248 instead of the slots' 380.
  /// </summary>
  private int[,] ItemPos = {
    {-300, -248},
    {0, -248},
    {300, -248},
  };

  // Start is called before the first frame update
  void Start() {

    okPanel.SetActive( false );

    selectItem	= false;

    // The whole setup runs as a coroutine; the board is only built once its waits have passed.
    StartCoroutine( GodGameStart() );

  } // Start

  // 表示
  private void ViewDraw() {

    int i = 0;

    for( i = 0; i < 3; i++ ) {

      float x = ViewPos[i, 0];
      float y = ViewPos[i, 1];

      // 配置
      Vector2 pos = new Vector2(x, y);
      GameObject itemObj = UnityEngine.Object.Instantiate( godPrefab, pos, Quaternion.AngleAxis(0, Vector3.forward) );
      // Pieces are also named "1", and ViewClick compares names, so any selected piece matches any
      // empty slot.
      itemObj.name = "1";
      // Alpha 0 marks a slot as empty; ViewClick reacts only while it stays 0.
      itemObj.GetComponent<Image>().color = new Color(1f,1f,1f,0f);
      itemObj.transform.SetParent(canvas.transform, false);

      EventTrigger trigger = itemObj.AddComponent<EventTrigger>();
      EventTrigger.Entry entry = new EventTrigger.Entry();
      // PointerEnter fires as soon as the pointer moves over the slot, without a press.
      entry.eventID = EventTriggerType.PointerEnter;
      entry.callback.AddListener((eventdata) => { ViewClick( itemObj ); } );
      trigger.triggers.Add(entry);

      viewObj[i] = itemObj;

    }

  } // ViewDraw

  // アイテム
  private void ItemDraw() {

    int i = 0;
    
    for( i = 0; i < 3; i++ ) {

      // Reads viewObj, so ViewDraw must run before this.
      viewObj[i].GetComponent<Image>().color = new Color(1f,1f,1f,0f);

      float x = ItemPos[i, 0];
      float y = ItemPos[i, 1];

      // 配置
      Vector2 pos = new Vector2(x, y);
      GameObject itemObj = UnityEngine.Object.Instantiate( godPrefab, pos, Quaternion.AngleAxis(0, Vector3.forward) );
      itemObj.name = "1";
      itemObj.transform.SetParent(canvas.transform, false);

      EventTrigger trigger = itemObj.AddComponent<EventTrigger>();
      EventTrigger.Entry entry = new EventTrigger.Entry();
      entry.eventID = EventTriggerType.PointerEnter;
      entry.callback.AddListener((eventdata) => { ItemClick( itemObj ); } );
      trigger.triggers.Add(entry);

    }

  } // ItemDraw

  // 選択パーティクル表示
  public void ItemClick( GameObject obj ) {

    // GAME中のクリックは無効
    if( gameStart == true ) {
      return;
    }
    if( gameEnd == true ) {
      return;
    }

    // 選択済みなら。。。
    if( selectItem == true ) {
      // Only one selection particle exists at a time; choosing another piece replaces it.
      UnityEngine.Object.Destroy( selPt );
    }

    selectItem = true;
    selectObj = obj;

    RectTransform rt = obj.GetComponent<RectTransform>();
    Vector2 pos = rt.anchoredPosition;

    // パーティクル配置
    GameObject ptObj = UnityEngine.Object.Instantiate( selParticle, pos, Quaternion.AngleAxis(0, Vector3.forward) );
    ptObj.transform.SetParent(canvas.transform, false);

    selPt = ptObj;

    // The hint text is hidden on the first selection and stays hidden.
    godText.SetActive( false );

    SoundScript.Shot_Start( 1 );

  } // ItemClick

  // 開封パーティクル表示
  public void ViewClick( GameObject obj ) {

    // GAME中のクリックは無効
    if( gameStart == true ) {
      return;
    }
    if( gameEnd == true ) {
      return;
    }

    // Filled slots have alpha 1 and are ignored here.
    if( obj.GetComponent<Image>().color.a == 0 ) {

      if( selectItem == true ) {
        selectItem = false;
        UnityEngine.Object.Destroy( selPt );

        // 捲ったカードが同一なら！
        if( selectObj.name == obj.name ) {

          // Fills the slot by making it opaque, then removes the matched piece so it cannot be
          // used again.
          obj.GetComponent<Image>().color = new Color(1f,1f,1f,1f);

          RectTransform rt = obj.GetComponent<RectTransform>();
          Vector2 pos = rt.anchoredPosition;

          // パーティクル配置
          GameObject ptObj = UnityEngine.Object.Instantiate( godParticle, pos, Quaternion.AngleAxis(0, Vector3.forward) );
          ptObj.transform.SetParent(canvas.transform, false);
          // The burst particle removes itself after 3 seconds.
          UnityEngine.Object.Destroy( ptObj, 3 );

          UnityEngine.Object.Destroy( selectObj );

          SoundScript.Shot_Start( 5 );

          // Starts at 3, one per slot, so the third fill starts GameClear.
          clearCount--;

          if( clearCount == 0 ) {
            StartCoroutine( GameClear() );
          }

        }

      }

    }

  } // ViewClick

  // Update is called once per frame
  void Update() {

  } // Update

  // ゲーム開始演出
  private IEnumerator GodGameStart() {

    // BGM停止
    gameStart = true;
    SoundScript.BGM_Stop();
    // gameStart stays true through both 2-second waits and the spark setup, so clicks during the
    // intro do nothing.
    yield return new WaitForSeconds(2.0f);

    SoundScript.GodBGM_Start();

    yield return new WaitForSeconds(2.0f);

    // カードの描画
    ViewDraw();
    // Order matters: ItemDraw touches the slots that ViewDraw creates.
    ItemDraw();

    godPanel.SetActive( false );

    // パーティクル配置
    RectTransform rt = canvas.GetComponent<RectTransform>();
    // All sparks appear at the canvas's anchored position.
    Vector2 pos = rt.anchoredPosition;

    GameObject sptObj1 = UnityEngine.Object.Instantiate( sparkParticle, pos, Quaternion.AngleAxis(0, Vector3.forward) );
    sptObj1.transform.SetParent(canvas.transform, false);
    sparkPt[0] = sptObj1;
    // The first spark appears alone; the other two come together 0.3 seconds later.
    yield return new WaitForSeconds( 0.3f );

    GameObject sptObj2 = UnityEngine.Object.Instantiate( sparkParticle, pos, Quaternion.AngleAxis(0, Vector3.forward) );
    sptObj2.transform.SetParent(canvas.transform, false);
    sparkPt[1] = sptObj2;

    GameObject sptObj3 = UnityEngine.Object.Instantiate( sparkParticle, pos, Quaternion.AngleAxis(0, Vector3.forward) );
    sptObj3.transform.SetParent(canvas.transform, false);
    sparkPt[2] = sptObj3;

    gameStart = false;

  } // GodGameStart

  // ゲームクリア演出
  private IEnumerator GameClear() {

    // Set before any wait and never cleared, so no input counts once the game is won.
    gameEnd = true;

    yield return new WaitForSeconds(0.5f);
    // The volume steps down 0.1, 0.05, 0 over a total of one second before the music stops.
    SoundScript.BGM_Volume( 0.1f );
    yield return new WaitForSeconds(0.3f);
    SoundScript.BGM_Volume( 0.05f );

    yield return new WaitForSeconds(0.2f);
    SoundScript.BGM_Volume( 0 );

    SoundScript.BGM_Stop();

    UnityEngine.Object.Destroy( sparkPt[0] );
    UnityEngine.Object.Destroy( sparkPt[1] );
    UnityEngine.Object.Destroy( sparkPt[2] );

    // The cast makes the multiplication run in long, e.g. a bet of 5 gives 10,000 coins.
    long getCoin = (long)StageScript.BetCoinGet() * 2000;
    StageScript.CoinTotalSet( getCoin );
    string coin = getCoin.ToString("N0");
    coinText.text = "Get\n" + coin;

    // Moving the panel to the end of its siblings makes it draw over the pieces and particles.
    okPanel.transform.SetAsLastSibling();
    okPanel.SetActive( true );

    SoundScript.Sccs_Start();

    // Three coin bursts appear, one high in the centre and two lower at the sides.
    for( int i = 0; i < 3; i++ ) {

      // オフセット用配置
      int[,] cPos = {
        { 0, 700 },
        { -300, 500 },
        { 300, 500 },
      };

      // 配置
      Vector2 pos = new Vector2( cPos[i, 0], cPos[i, 1] );
      GameObject ptObj = UnityEngine.Object.Instantiate( coinParticle, pos, Quaternion.AngleAxis(0, Vector3.forward) );

      // coinMaterial is not copied, so the texture is set on that one shared material for all
      // three systems.
      Texture2D tempTx = Resources.Load<Texture2D>("Stripes/Collect/coin");
      coinMaterial.mainTexture = tempTx;
      ptObj.GetComponent<ParticleSystemRenderer>().material = coinMaterial;

      var Tmain = ptObj.GetComponent<ParticleSystem>().main;
      Tmain.maxParticles = 1500;
      Tmain.duration = 5f;
      // Each particle lives as long as the 5-second emission, up to 1500 at once.
      Tmain.startLifetime = Tmain.duration;

      // Parenting with worldPositionStays false turns pos into a position relative to the canvas.
      ptObj.transform.SetParent(canvas.transform, false);

      ParticleSystem ptSys = ptObj.GetComponent<ParticleSystem>();
      ptSys.Play();

      coinPt[i] = ptObj;

    }

  } // GameClear

  public void OK_PanelClick_1() {

    UnityEngine.Object.Destroy( coinPt[0] );
    UnityEngine.Object.Destroy( coinPt[1] );
    UnityEngine.Object.Destroy( coinPt[2] );
    
    // The result of GodGameCheck(0) decides the next scene and which sound plays.
    if( MenuScript.GodGameCheck( 0 ) ) {
      SoundScript.God_Start();
      SceneManager.LoadScene("god");
    }
    else {
      SoundScript.Stage_Start();
      SceneManager.LoadScene("roulette");
    }

  } // OK_PanelClick_1

}
