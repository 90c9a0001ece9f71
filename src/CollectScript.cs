/*
 * Runs the collection screen. Start builds two scrolling lists from StageScript data: one row per
 * collection entry and five effect rows, each showing its real sprite and text only once its
 * status count is above zero. Collection rows are named by their 1-based ID, and CollBuyDisp,
 * BuyClick and Buy_OK_Click all find or parse rows through that name. Buying goes in two steps:
 * BuyClick fills and opens buyPanel and remembers the row, then Buy_OK_Click checks coins, sets
 * that entry as the next forced one, takes the price and refreshes the buttons. The menu handlers
 * switch between the two pages, and Back returns to the roulette scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CollectScript : MonoBehaviour {

  public GameObject canvas;

  public GameObject collView;
  public GameObject collContent;
  public GameObject collPrefab;
  public Text compText;
  public GameObject buyPanel;
  /// <summary>
  /// Row chosen in BuyClick; Buy_OK_Click reads its name as the collection ID, so BuyClick has to
  /// run first.
  /// </summary>
  private GameObject selColl;

  public GameObject effView;
  public GameObject effContent;
  public GameObject effPrefab;

  // Start is called before the first frame update
  void Start() {

    collView.SetActive( true );
    buyPanel.SetActive( false );

    // 編集するRectTransformを取得して代入
    RectTransform collVw = collContent.GetComponent<RectTransform>();
    // The content height is 19 plus 300 per row, so 10 entries give 3019, which matches the 300
    // step between rows below.
    Vector2 cVW = collVw.sizeDelta;

    // サイズを取得して、設定
    collVw.sizeDelta = new Vector2( cVW.x, 19 + ((StageScript.CollMaxGet()) * 300) );

    // コレクション数分のスクロールエリアを設置
    int cmpCount = 0;
    // The first row's centre sits at -169 and each later row is 300 lower, so row 3 is at -769.
    float pos = -169f;
    for( int i = 0; i < StageScript.CollMaxGet(); i++ ) {

      Vector2 itemPos = new Vector2(0, pos);

      // 配置
      GameObject colObj = UnityEngine.Object.Instantiate(collPrefab, itemPos, Quaternion.AngleAxis(0, Vector3.forward));
      colObj.transform.SetParent(collContent.transform, false);
      // The 1-based ID as the row name is how CollBuyDisp finds rows and how BuyClick gets the ID
      // back with int.Parse.
      colObj.name = (i + 1).ToString();

      // A count above zero means the entry has appeared; zero keeps it hidden behind the
      // placeholder.
      int chkCnt = StageScript.CollStatusGet( i + 1 );
      string path = "Stripes/Collect/";
      Image c1 = colObj.transform.Find("Item").GetComponent<Image>();
      Text c2 = colObj.transform.Find("Info").GetComponent<Text>();
      if( chkCnt > 0 ) {
        c1.sprite = Resources.Load<Sprite>(path + (i + 1).ToString());
        // Name, then the value from CollDataGet shown as a percentage, then how many times it
        // appeared.
        c2.text = StageScript.CollNameGet( i + 1 ) + "\n出現確率 " + StageScript.CollDataGet( i + 1 ).ToString() + "%\n出現回数 " + chkCnt.ToString() + "回";
        cmpCount++;
      }
      else {
        // Sprite 99 in the same folder serves as the shared placeholder for every entry not yet
        // seen.
        c1.sprite = Resources.Load<Sprite>(path + "99");
        c2.text = "？？？";
      }

      pos += -300f;

    }
    // Must run after the loop, because it looks up the rows by the names given above.
    CollBuyDisp();

    // Only entries with a nonzero count add to cmpCount, so the total shows seen entries out of
    // all entries.
    compText.text = "Complete : " + cmpCount.ToString() + " / " + StageScript.CollMaxGet().ToString();

    // EFXページを制御
    effView.SetActive(false);

    // 編集するRectTransformを取得して代入
    RectTransform effVw = effContent.GetComponent<RectTransform>();
    // The effect list always has five rows, giving a height of 5 × 300 + 19 = 1519.
    Vector2 eVW = effVw.sizeDelta;

    // サイズを取得して、設定
    effVw.sizeDelta = new Vector2( eVW.x, (5 * 300) + 19 );

    // 5行のスクロールエリアを設置
    pos = -169f;
    for( int i = 0; i < 5; i++ ) {

      Vector2 effPos = new Vector2(0, pos);

      // 配置
      GameObject effObj = UnityEngine.Object.Instantiate(effPrefab, effPos, Quaternion.AngleAxis(0, Vector3.forward));
      effObj.transform.SetParent(effContent.transform, false);

      int chkCnt = StageScript.EfctStatusGet( i + 1 );
      string path = "Stripes/Effect/";
      Image e1 = effObj.transform.Find("Item").GetComponent<Image>();
      Text e2 = effObj.transform.Find("Info").GetComponent<Text>();
      if( chkCnt > 0 ) {
        e1.sprite = Resources.Load<Sprite>(path + (i + 1).ToString());
        e2.text = StageScript.EffectNameGet( i + 1 );
      }
      else {
        e1.sprite = Resources.Load<Sprite>(path + "99");
        e2.text = "？？？";
      }

      pos += -300f;

    }

    SoundScript.MenuBGM_Start();

  } // Start

  /// <summary>
  /// Shows the collection page and gives Menu1 the btn1_1 sprite and Menu2 btn1_2; Menu2_Click
  /// swaps both.
  /// </summary>
  public void Menu1_Click() {

    collView.SetActive( true );
    effView.SetActive( false );

    Image m1 = canvas.transform.Find("Menu1").GetComponent<Image>();
    m1.sprite = Resources.Load<Sprite>("Stripes/Button/btn1_1");
    Image m2 = canvas.transform.Find("Menu2").GetComponent<Image>();
    m2.sprite = Resources.Load<Sprite>("Stripes/Button/btn1_2");

    SoundScript.Menu_Start();

  } // Menu1_Click

  public void Menu2_Click() {

    collView.SetActive( false );
    effView.SetActive( true );

    Image m1 = canvas.transform.Find("Menu1").GetComponent<Image>();
    m1.sprite = Resources.Load<Sprite>("Stripes/Button/btn1_2");
    Image m2 = canvas.transform.Find("Menu2").GetComponent<Image>();
    m2.sprite = Resources.Load<Sprite>("Stripes/Button/btn1_1");

    SoundScript.Menu_Start();

  } // Menu2_Click

  public void Back_Click() {

    SoundScript.BGM_Stop();
    SoundScript.Back_Start();

    SceneManager.LoadScene("roulette");

  } // Back_Click

  // Update is called once per frame
  void Update() {

  } // Update

  // コレクション購入ボタン表示制御
  private void CollBuyDisp() {

    // If a forced entry is set, only its button keeps a visible label; with none set, buttons are
    // hidden unless FullCompChk passes. Hiding only makes the image transparent and clears the
    // label, and nothing here makes it visible again, so BuyClick's own checks are what turn
    // clicks away.
    for( int i = 0; i < StageScript.CollMaxGet(); i++ ) {

      GameObject obj = collContent.transform.Find( (i + 1).ToString() ).gameObject;

      Image s1 = obj.transform.Find("Button").GetComponent<Image>();
      Text t1 = s1.transform.Find("Info").GetComponent<Text>();

      if( StageScript.CollForce_Get() > 0 ) {
        if( i + 1 == StageScript.CollForce_Get() ) {
          t1.text = "次回確定";
        }
        else {
          s1.color = new Color( 1f, 1f, 1f, 0f );
          t1.text = string.Empty;
        }
      }
      else {

        if( !StageScript.FullCompChk() ) {
          s1.color = new Color( 1f, 1f, 1f, 0f );
          t1.text = string.Empty;
        }
        else {
          // 表示
        }

      }

    }

  } // CollBuyDisp

  // 購入ボタンクリック時の挙動
  public void BuyClick( GameObject obj ) {

    // フルコンプチェック
    if( !StageScript.FullCompChk() ) {
      return;
    }

    // 選択されていないこと
    if( StageScript.CollForce_Get() != 0 ) {
      return;
    }

    // コレクション番号取得用
    GameObject cObj = obj.transform.parent.gameObject;
    // obj is the button; its parent is the row, whose name is the collection ID.
    int colID = int.Parse( cObj.name );

    Text i1 = buyPanel.transform.Find("Info").GetComponent<Text>();
    // Unseen entries keep their name hidden in the prompt.
    if( StageScript.CollStatusGet( colID ) == 0 ) {
      i1.text = "？？？を購入しますか？\n ※購入すると次回必ず出現します\n\n必要Coin";
    }
    else {
      i1.text = StageScript.CollNameGet( colID ) + "を購入しますか？\n ※購入すると次回必ず出現します\n\n必要Coin";
    }

    Text i2 = buyPanel.transform.Find("Price").GetComponent<Text>();
    // N0 adds group separators, e.g. 12000 as 12,000 under an English culture.
    i2.text = StageScript.CollPriceGet( colID ).ToString("N0");

    buyPanel.SetActive( true );
    selColl = cObj;

  } // BuyClick

  public void Buy_OK_Click() {

    int selID = int.Parse( selColl.name );
    // The price is a long and is passed negated to CoinTotalSet, the same call GameScript makes
    // with a positive award.
    long useCoin= StageScript.CollPriceGet( selID );

    // チェック
    if( StageScript.CoinTotalGet() < useCoin ) {
      // When coins fall short, the panel stays open with a message and nothing changes.
      Text i1 = buyPanel.transform.Find("Info").GetComponent<Text>();
      i1.text = "Coinが足りません\n\n\n必要Coin";
      return;
    }

    // 決定
    StageScript.CollForce_Set( selID );

    // Coin消費
    StageScript.CoinTotalSet( -(useCoin) );
    SoundScript.Coin_Start( 0 );

    // ボタン表示制御
    CollBuyDisp();

    // CollBuyDisp has already run after CollForce_Set, so the chosen row shows its label before
    // the panel closes.
    buyPanel.SetActive( false );

  } // Buy_OK_Click

  public void Buy_NG_Click() {
    // Closes the panel without touching coins or the forced entry.
    buyPanel.SetActive( false );
  } // Buy_NG_Click

}
