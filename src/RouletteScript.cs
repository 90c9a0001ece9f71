/*
 * Runs the roulette scene. Start loads the selected Waku, Hane, Back and Bann sprites and builds
 * the bet list. Each spin then passes through Start_Click, RouletteStart, the deceleration and
 * stop check in Update, and one of the result coroutines, which return rltMode to NON. The banner
 * animation is a small state machine: RouletteOK sets bnsEff, Update advances it each frame, and
 * helper coroutines move it on until RouletteOK sees NON and credits the payout. Coins, spin
 * count, combo and Bann state live in StageScript, and SoundScript plays all audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RouletteScript : MonoBehaviour
{
    public GameObject canvas;
    public GameObject userPanel;
    public Text userCoinText;
    public Text lossCoinText;
    public Dropdown betDropdown;
    public Text betCoinText;
    public Text rltCountText;
    public GameObject roulette;
    public Image backImage;
    public Image wakuImage;
    public Image haneImage;
    public Image bannImage;
    public GameObject startBtn;
    public GameObject stopBtn;
    public GameObject coinBtn;
    public GameObject uraBtn;
    public GameObject getEffect;
    public Text getCoinText;
    public Text bonusText;
    public Text comboText;
    public Text countText;
    public Material coinMaterial;
    public GameObject[] coinParticle;
    public GameObject[] startParticle;

    /// <summary>
    /// Parsed from the dropdown label every idle frame, then used for the deduction, the payout
    /// base and any refund in CoinCheck.
    /// </summary>
    private int betCoin;
    private enum RLT_MODE {
        NON,        //入力待ち
        START,      //始動
        STOP,       //停止
    };
    /// <summary>
    /// NON is idle, START spins at a constant speed and STOP decelerates. Only the result
    /// coroutines set it back to NON.
    /// </summary>
    private RLT_MODE rltMode;
    /// <summary>
    /// Degrees per frame subtracted from the wheel's z rotation. In STOP it is multiplied by down
    /// each frame.
    /// </summary>
    private float speed;
    private float down;
    /// <summary>
    /// Payout multiplier set by RotationChk. Zero means a miss.
    /// </summary>
    private int win;
    /// <summary>
    /// getCoin is bet times win, getCoinFinal adds the coin and combo bonuses, and getCoinUp is the
    /// step of the count-up animation.
    /// </summary>
    private long getCoin;
    private long getCoinFinal;
    private long getCoinUp;
    /// <summary>
    /// Set by StartEffect at each spin start. When true, the spin ends in the god scene whatever
    /// sector it stops on.
    /// </summary>
    private bool godFlag;
    private bool uraFlag;           //裏メニュー
    private enum BNS_EFF {
        NON,
        GET,
        COIN,
        COIN_WAIT,
        COMBO,
        COMBO_WAIT,
        FINAL,
        FINAL_WAIT,
    };
    /// <summary>
    /// The _WAIT states let Update skip a state whose coroutine is already running, so each helper
    /// coroutine starts once.
    /// </summary>
    private BNS_EFF bnsEff;
    /// <summary>
    /// Shared x position for the sliding bonus and combo texts.
    /// </summary>
    private int bnsPos;

    void Start()
    {
        getEffect.SetActive(false);     //非表示
        stopBtn.SetActive(false);       //非表示
        coinBtn.SetActive(false);       //非表示
        uraBtn.SetActive(false);       //非表示
        // The Ura button is shown only when the debug switch is 1.
        if(StageScript.DebugSwGet()==1)
        {
            uraBtn.SetActive(true);   //表示
        }

        //Waku変更
        string path = "Stripes/Waku/";
        int sel = StageScript.WakuSelectGet();
        // Sprites are loaded by selection number, so selection 3 loads "Stripes/Waku/3".
        wakuImage.sprite = Resources.Load<Sprite>(path + sel);

        //Hane変更
        path = "Stripes/Hane/";
        sel = StageScript.HaneSelectGet();
        haneImage.sprite = Resources.Load<Sprite>(path + sel);

        //Back変更
        path = "Stripes/Back/";
        sel = StageScript.BackSelectGet();
        backImage.sprite = Resources.Load<Sprite>(path + sel);

        //旗状態チェック
        BannCheck();

        //Bann変更
        path = "Stripes/Bann/";
        sel = StageScript.BannSelectGet();
        bannImage.sprite = Resources.Load<Sprite>(path + sel);

        //ドロップダウンへの登録
        betDropdown.ClearOptions();
        List<string> list = new List<string>();

        //itemの追加
        for (int i = 0; i < 5; i++)
        {
            string[] items = { "100", "500", "1,000", "5,000", "10,000" };
            list.Add(items[i]);
        }
        //解放したレートの表示
        for (int i = 0; i < StageScript.BackCompGet(); i++)
        {
            string[] items = { "100,000", "1,000,000", "10,000,000", "100,000,000", "1,000,000,000", "2,000,000,000" };
            list.Add(items[i]);
        }
        betDropdown.AddOptions(list);        //Set Item list

        //Beton（排他制御）
        for (int i = 0; i < 11; i++)
        {
            // Same order as the dropdown list, so a table index is also an option index. If the
            // stored bet is not found, the dropdown value is left as it is.
            int[] bettoN = { 100, 500, 1000, 5000, 10000, 100000, 1000000, 10000000, 100000000, 1000000000, 2000000000 };
            if (StageScript.BetCoinGet() == bettoN[i])
            {
                betDropdown.value = i;
                break;
            }
        }

        SoundScript.RltBGM_Start();
    }

    void Update()
    {
        //コイン枚数 データ表示変換
        userCoinText.text = StageScript.CoinTotalGet().ToString("N0");

        //回転数 データ表示変換
        rltCountText.text = StageScript.RltCount_Get().ToString("N0");

        if (rltMode == RLT_MODE.NON)
        {
            //ベット カンマを除去
            string wkText = betCoinText.text.Replace(",", string.Empty);
            // The label text is used because the options hold formatted strings. The largest
            // option, 2,000,000,000, still fits in an int.
            betCoin = int.Parse(wkText);        //文字列から数値に変換する

            //ベット 保存
            if(betCoin != StageScript.BetCoinGet())
            {
                //コンボ途中で変更すると０にする
                StageScript.ComboCountSet(0);
            }
            StageScript.BetCoinSet(betCoin);
        }

        //裏付き回転ルーレットストップ
        if (uraFlag && (rltMode == RLT_MODE.START))
        {
            // 0.4 is already below the 0.5 stop threshold, so the block below settles the result
            // without any deceleration.
            rltMode = RLT_MODE.STOP;
            speed = 0.4f;
        }

        //ルーレット回転処理
        if ((rltMode == RLT_MODE.STOP) && (speed > 0))
        {
            if (speed < 0.5f)   //ルーレット停止
            {
                // While the pointer is near a sector border, speed stays below 0.5 and is not
                // reduced any further. The wheel keeps creeping until it clears the band, so a
                // result is never read on a border.
                if (!EdgeChk())    //回転位置チェック OK
                {
                    // Zero speed also keeps this block from running on later frames, so only one
                    // result coroutine starts per spin.
                    speed = 0;      //ルーレット停止完了

                    if (godFlag)    //神の恩寵
                    {
                        SoundScript.God_Start();
                        SceneManager.LoadScene("god");  //神リーチ画面へ
                    }
                    else if (RotationChk())     //当たりチェック
                    {
                        if (StageScript.GodBannChk(StageScript.BannSelectGet()) == true)
                        {
                            StartCoroutine(GodRouletteOK());    //神の旗、当たり
                        }
                        else
                        {
                            StartCoroutine(RouletteOK());       //通常の当たり
                        }
                    }
                    else
                    {
                        if (StageScript.GodBannChk(StageScript.BannSelectGet()) == true)
                        {
                            StartCoroutine(GodRouletteNG());    //神の旗、外れ
                        }
                        else
                        {
                            StartCoroutine(RouletteNG());       //通常の外れ
                        }
                    }
                }
            }
            else
            {
                speed *= down;
            }
        }
        // Runs every frame. It has no visible effect once speed is 0.
        roulette.transform.Rotate(0, 0, -speed);  //Rouletteのzの値をーspeed加算させる 回転する


        switch (bnsEff)
        {
            case BNS_EFF.NON:       //ボーナス演出：非表示
                break;
            case BNS_EFF.GET:
                break;
            case BNS_EFF.COIN:      //ボーナス演出：コインボーナス表示１
                // The text starts at 1100 and moves 100 per frame, so it reaches 0 after 11
                // frames.
                bnsPos -= 100;
                bonusText.transform.localPosition = new Vector3(bnsPos, -50, 0);
                if (bnsPos <= 0)
                {
                    // Reset so that the combo text slides in from the same starting point.
                    bnsPos = 1100;
                    StartCoroutine(BnsEffectWait1());
                }
                break;
            case BNS_EFF.COMBO:     //ボーナス演出：コンボボーナス表示１
                bnsPos -= 100;
                comboText.transform.localPosition = new Vector3(bnsPos, -160, 0);
                if (bnsPos <= 0)
                {
                    StartCoroutine(BnsEffectWait2());
                }
                break;
            case BNS_EFF.FINAL:     //ボーナス演出：最終表示
                // BnsEffectFinal switches to FINAL_WAIT on its first step, before any yield, so
                // the next frame does not start it again.
                StartCoroutine(BnsEffectFinal());
                break;
            default:
                break;
        }


        //コイン配布ボタン
        if ((rltMode == RLT_MODE.NON) && (StageScript.CoinTotalGet() < 100))
        {
            // The button is only shown here. It is hidden again in Coin_Click.
            coinBtn.SetActive(true);        //コインが100枚未満なら、配布ボタン表示
        }
    }

    private IEnumerator BnsEffectWait1()
    {
        bnsEff = BNS_EFF.COIN_WAIT;

        yield return new WaitForSeconds(0.3f);

        // The combo banner is shown only from a combo of 2, matching the threshold at which
        // RouletteOK adds the combo bonus.
        if (StageScript.ComboCountGet() >= 2)
        {
            bnsEff = BNS_EFF.COMBO;
        }
        else
        {
            bnsEff = BNS_EFF.FINAL;
        }
    }

    private IEnumerator BnsEffectWait2()
    {
        bnsEff = BNS_EFF.COMBO_WAIT;
        yield return new WaitForSeconds(0.3f);
        bnsEff = BNS_EFF.FINAL;
    }

    /// <summary>
    /// Counts the displayed amount up from getCoin to getCoinFinal in about 30 steps, then waits
    /// 0.5 s and sets NON. That releases the wait loop in RouletteOK.
    /// </summary>
    private IEnumerator BnsEffectFinal()
    {
        bnsEff = BNS_EFF.FINAL_WAIT;

        //獲得枚数をアニメーション表示する
        if (getCoin != getCoinFinal)
        {
            if (getCoinFinal - getCoin <= 30)
            {
                getCoinUp = 1;
            }
            else
            {
                // Integer division. A difference of 300 gives a step of 10, which takes 30 steps.
                // A difference of 20 takes the branch above and uses 20 steps of 1.
                getCoinUp = (getCoinFinal - getCoin) / 30;
            }
            while (getCoin < getCoinFinal)
            {
                getCoin += getCoinUp;
                string coin = getCoin.ToString("N0");
                getCoinText.text = "Get\n" + coin;
                getCoinText.fontSize += 2;
                yield return new WaitForSeconds(0.005f);
            }
            getCoinText.fontSize = 100;
            // The last step can overshoot. For example, a difference of 335 gives a step of 11,
            // and 31 steps reach 341, so the exact final value is written here.
            string coinf = getCoinFinal.ToString("N0");     //表示できない細かい値を調整
            getCoinText.text = "Get\n" + coinf;
        }
        
        yield return new WaitForSeconds(0.5f);

        bnsEff = BNS_EFF.NON;
    }
    //---------------------------------------------------------
    //スタートボタン
    public void Start_Click()
    {
        // Both a new spin and a chained Ura restart need an idle wheel and enough coins for the
        // current bet. If either is missing, nothing happens.
        if ((rltMode == RLT_MODE.NON) && (StageScript.CoinTotalGet() >= betCoin))
        {
            //神ゲームチェック
            if (MenuScript.GodGameCheck(0) == true)
            {
                SoundScript.God_Start();        //神フリーズSE->神画面へ
                // The god scene is entered before any coins are deducted or the spin count is
                // increased.
                SceneManager.LoadScene("god");  //神リーチ画面へ
            }
            else
            {
                if (StageScript.GodBannChk(StageScript.BannSelectGet()) == true)
                {
                    StageScript.GodBannUse();   //神の旗の使用管理
                }

                if (StageScript.SP_BannChk(StageScript.BannSelectGet()) == true)
                {
                    StageScript.BannSP_Set(-1);     //専用旗の回転数管理
                }

                //コイン枚数 減らす
                StageScript.CoinTotalSet(-betCoin);

                StartCoroutine(BetCoinEffect());

                //回転数 増やす
                StageScript.RltCount_Set(1);

                StartCoroutine(RouletteStart());
                // RouletteStart shows the stop button again after 1.5 s.
                startBtn.SetActive(false);    //非表示
                stopBtn.SetActive(false);    //非表示
            }
        }
    }
    //---------------------------------------------------------
    //ストップボタン
    public void Stop_Click()
    {
        // Stopping only has an effect during START. The button is hidden in any case.
        if (rltMode == RLT_MODE.START)
        {
            rltMode = RLT_MODE.STOP;
        }
        stopBtn.SetActive(false);    //非表示
    }
    //---------------------------------------------------------
    //コイン配布ボタン
    public void Coin_Click()
    {
        // Adds 100 coins, the amount below which Update shows this button.
        StageScript.CoinTotalSet(100);
        coinBtn.SetActive(false);    //非表示

        SoundScript.Coin_Start(0);      //コイン配布
    }

    //裏付きスタートボタン
    public void Ura_Click()
    {
        // The flag is set before Start_Click, so the spin stops at once in Update and RotationChk
        // applies the Ura payout. RouletteOK and RouletteNG then start the next spin while the
        // flag is set.
        uraFlag = true;
        Start_Click();
    }

    //賭けたコインのエフェクト
    private IEnumerator BetCoinEffect()
    {
        //ベットのコインを表示する
        lossCoinText.text = "-" + betCoin.ToString("N0");
        // Fades the loss text from full alpha to 0 over about one second: 0.5 s at 1.0, then five
        // steps of 0.1 s.
        Color mojisiki = lossCoinText.GetComponent<Text>().color;

        mojisiki.a = 1.0f;
        lossCoinText.GetComponent<Text>().color = mojisiki;
        yield return new WaitForSeconds(0.5f);

        mojisiki.a = 0.5f;
        lossCoinText.GetComponent<Text>().color = mojisiki;
        yield return new WaitForSeconds(0.1f);

        mojisiki.a = 0.4f;
        lossCoinText.GetComponent<Text>().color = mojisiki;
        yield return new WaitForSeconds(0.1f);

        mojisiki.a = 0.3f;
        lossCoinText.GetComponent<Text>().color = mojisiki;
        yield return new WaitForSeconds(0.1f);

        mojisiki.a = 0.2f;
        lossCoinText.GetComponent<Text>().color = mojisiki;
        yield return new WaitForSeconds(0.1f);

        mojisiki.a = 0.1f;
        lossCoinText.GetComponent<Text>().color = mojisiki;
        yield return new WaitForSeconds(0.1f);

        mojisiki.a = 0;
        lossCoinText.GetComponent<Text>().color = mojisiki;
    }

    private IEnumerator RouletteStart()
    {
        StartCoroutine(StartEffect());              //スタートエフェクト

        rltMode = RLT_MODE.START;
        // Picks a random initial speed and decay for each spin.
        speed = Random.Range(10.0f, 20.0f);
        down = Random.Range(0.920f, 0.975f);

        yield return new WaitForSeconds(1.5f);

        //ストップボタンを表示
        stopBtn.SetActive(true);    //表示

        // The stop button appears 1.5 s after the start. If the player has not stopped the wheel
        // within another 1.0 s, it starts decelerating on its own.
        yield return new WaitForSeconds(1.0f);
        //さらに１．０秒後、起動中ならオートストップ
        if (rltMode == RLT_MODE.START)
        {
            rltMode = RLT_MODE.STOP;
        }
    }

    private IEnumerator StartEffect()
    {
        int effect = 0;

        //スタートエフェクト

        if (MenuScript.GodGameCheck(0) == true)
        {
            godFlag = true; //神ゲーム確定状態
            // Percentages follow from the 0–99 range. For example, kaku 7 falls in 5–9 and gives
            // effect 2.
            int kaku = Random.Range(0, 100);        //スタートエフェクト　強レア度
            if (kaku < 5)       //５％
            {
                effect = 1;
            }
            else if (kaku < 10)     //５％
            {
                effect = 2;
            }
            else if (kaku < 30)     //２０％
            {
                effect = 3;
            }
            else if (kaku < 70)     //４０％
            {
                effect = 4;
            }
            else                    //３０％
            {
                effect = 5;
            }
        }
        else
        {
            godFlag = false;

            // Only 1 spin in 20 gets a start effect outside the god path. Otherwise effect stays
            // 0.
            int rare = Random.Range(0, 20);        //レアチェック
            if (rare == 0)
            {
                int kaku = Random.Range(0, 100);        //スタートエフェクト　弱レア度
                if (kaku < 50)
                {
                    effect = 1;         //５０％
                }
                else if (kaku < 70)
                {
                    effect = 2;         //２０％
                }
                else if (kaku < 90)
                {
                    effect = 3;         //２０％
                }
                else
                {
                    effect = 4;         //１０％
                }
            }
        }

        if (effect != 0)        //スタートエフェクトが決定した
        {
            //図鑑登録
            StageScript.EfctFind(effect);

            //スタートエフェクト発動
            Vector3 pos = new Vector3(0, 0, 0);
            // startParticle is indexed by effect minus 1, so it needs an entry for each effect
            // number up to 5.
            GameObject go = Instantiate(startParticle[effect - 1], pos, Quaternion.AngleAxis(0, Vector3.forward));
            go.transform.SetParent(canvas.transform, false);                //Canvasの下にエフェクトを配置する
            Destroy(go, 3.0f);
        }

        // Effect 0 to 5 selects the matching entry of SoundScript.shotSound.
        SoundScript.Shot_Start(effect);         //effect=0の場合、通常起動音、エフェクトが発生した場合、専用の起動音

        yield return new WaitForSeconds(0.1f);



    }

    private IEnumerator RouletteOK()
    {
        //コンボ・カウント
        StageScript.ComboCountSet(StageScript.ComboCountGet() + 1);

        yield return new WaitForSeconds(0.2f);

        stopBtn.SetActive(false);    //非表示


        // The cast to long is needed because bet times win can exceed int. For example,
        // 2,000,000,000 × 200.
        getCoin = (long)betCoin * win;
        getCoinFinal = getCoin;

        //ボーナス計算
        float coinB = StageScript.WakuBonusGet()+StageScript.WakuCompGet();
        float comboB = StageScript.HaneBonusGet() + StageScript.HaneCompGet();

        //単発大当りCHK
        int hit = (int)StageScript.BackDataGet(StageScript.BackSelectGet(), StageScript.BACK_DATA.PERCENT);
        int rnd = Random.Range(0, 100);     //単発大当り抽選
        // rnd runs from 0 to 99 and the comparison includes equality, so hit 10 wins for rnd 0 to
        // 10, which is an 11% chance.
        if (hit >= rnd)
        {
            coinB += StageScript.BackBonusGet() + StageScript.BackCompGet();

            //赤い大当り文字
            bonusText.GetComponent<Text>().color = new Color(1,0,0,1);
        }
        else
        {
            //緑の通常当り文字
            bonusText.GetComponent<Text>().color = new Color(0, 1, 0, 1);
        }

        //獲得したコイン枚数を、ボーナス＋額にする
        getCoinFinal += (long)(getCoin * (coinB / 100));

        //コンボボーナス
        if (StageScript.ComboCountGet() >= 2)
        {
            long comboCoin = (long)StageScript.ComboCountGet() * betCoin;
            // Combo 3 with a bet of 1000 gives 3000 × 5 = 15000, and comboB 10 adds 1500.
            long comboCoinS = (long)((comboCoin * 5) * (comboB / 100));
            getCoinFinal += comboCoinS;
        }

        //バナー演出開始
        bnsEff = BNS_EFF.GET;
        //バナー演出表示
        {
            //獲得したコイン枚数を表示する
            string coin = getCoin.ToString("N0");
            getCoinText.text = "Get\n" + coin;

            //ボーナスとコンボボーナスは数字を空白にする
            bonusText.text = string.Empty;
            comboText.text = string.Empty;

            //コンボを数えた回数を表示する
            countText.text = StageScript.ComboCountGet().ToString() + " Combo!";

            getEffect.SetActive(true);      //表示
        }

        if (StageScript.SP_BannChk(StageScript.BannSelectGet()) == true)     //専用旗かチェック
        {
            //回転数０時しかない
            if (StageScript.BannSP_Get() == 0)
            {
                //Normal旗に戻る
                StageScript.BannSelectSet(1);
                bannImage.sprite = Resources.Load<Sprite>("Stripes/Bann/1");
            }
        }

        //コイン・パーティクル
        CoinEffect();

        yield return new WaitForSeconds(0.5f);

        //ボーナス枚数とコンボ枚数を入力、アニメーション表示する
        bnsPos = 1100;
        bonusText.text = "Coin Bonus +" + coinB.ToString() + "%";
        bonusText.transform.localPosition = new Vector3(bnsPos, -50, 0);

        comboText.text = "Combo Bonus +" + comboB.ToString() + "%";
        comboText.transform.localPosition = new Vector3(bnsPos, -160, 0);

        bnsEff = BNS_EFF.COIN;

        // Polls until the banner state machine returns to NON before the payout is credited.
        while (bnsEff != BNS_EFF.NON)
        {
            yield return new WaitForSeconds(0.1f);
        }

        getEffect.SetActive(false);      //非表示

        //コイン枚数 増やす
        StageScript.CoinTotalSet(getCoinFinal);

        //起動終了
        rltMode = RLT_MODE.NON;

        startBtn.SetActive(true);     //表示


        if (uraFlag)
        {
            //裏付きスタートの継続
            Start_Click();
        }
    }

    //当たり時のコインエフェクト
    private void CoinEffect()
    {
        // Picks a collection coin: a stored forced value wins. Otherwise, after 50 spins, a
        // weighted draw runs. A sel of 0 means the normal coin.
        int sel = 0;

        if (StageScript.CollForce_Get()>0)      //予備があれば確定
        {
            sel = StageScript.CollForce_Get();
            StageScript.CollForce_Set(0);
            StageScript.CollFind(sel);
        }
        else
        {
            if (StageScript.RltCount_Get() >= 50)       //回転数が５０以上
            {
                int kaku = Random.Range(0, 20000);
                int coll = 0;

                // Thresholds are cumulative. For example, data 0.5 and 1.0 give 50 and 150, so
                // kaku 120 selects 2. If no threshold reaches kaku, sel stays 0.
                for (int no = 1; no <= StageScript.CollMaxGet(); no++)
                {
                    coll += (int)(StageScript.CollDataGet(no) * 100);

                    if (kaku <= coll)       //ボーダー値以下だったら
                    {
                        sel = no;
                        StageScript.CollFind(sel);
                        break;
                    }
                }
            }
        }

        //コインパーティクル発動

        //ユーザコイン所持テキストの場所
        RectTransform rt = userCoinText.GetComponent<RectTransform>();
        Vector2 pos = rt.anchoredPosition;

        GameObject go;
        if (sel == 0)       //通常コインだったら
        {
            //通常コインパーティクル
            SoundScript.Coin_Start(0);

            go = Instantiate(coinParticle[0], pos, Quaternion.AngleAxis(0, Vector3.forward));
            Texture2D texture = Resources.Load<Texture2D>("Stripes/Collect/coin");
            // coinMaterial is one shared material whose texture is replaced on every hit before it
            // is assigned to the new particle object.
            coinMaterial.mainTexture = texture;
            go.GetComponent<Renderer>().material = coinMaterial;
        }
        else if (sel>=32)        //レインボーC以上だったら
        {
            //豪華コインパーティクル
            SoundScript.Coin_Start(1);

            go = Instantiate(coinParticle[2], pos, Quaternion.AngleAxis(0, Vector3.forward));
            Texture2D texture = Resources.Load<Texture2D>("Stripes/Collect/"+sel);
            coinMaterial.mainTexture = texture;
            go.GetComponent<Renderer>().material = coinMaterial;
        }
        else        //レインボーC未満だったら
        {
            //レアコインパーティクル
            SoundScript.Coin_Start(1);

            go = Instantiate(coinParticle[1], pos, Quaternion.AngleAxis(0, Vector3.forward));
            Texture2D texture = Resources.Load<Texture2D>("Stripes/Collect/" + sel);
            coinMaterial.mainTexture = texture;
            go.GetComponent<Renderer>().material = coinMaterial;
        }

        //パーティクルの量（最大数）を変更する
        var part = go.GetComponent<ParticleSystem>();
        var main = part.main;
        if (getCoin < 1000)
        {
            // Below 1000 the count scales with the payout. For example, 600 coins gives 12
            // particles.
            main.maxParticles = (int)(getCoin / 50);
        }
        else if (getCoin < 10000)
        {
            main.maxParticles = 50;
        }
        else if (getCoin < 100000)
        {
            main.maxParticles = 100;
        }
        else if (getCoin < 1000000)
        {
            main.maxParticles = 200;
        }
        else if (getCoin < 10000000)
        {
            main.maxParticles = 300;
        }
        else if (getCoin < 100000000)
        {
            main.maxParticles = 500;
        }
        else if (getCoin < 1000000000)
        {
            main.maxParticles = 800;
        }
        else if (getCoin < 10000000000)
        {
            main.maxParticles = 1000;
        }
        else
        {
            main.maxParticles = 1500;
        }

        //パーティクルの作成の持続時間
        float startTime = 3.0f;
        main.duration = startTime;
        main.startLifetime = startTime;

        //userPanelの下にパーティクルを配置する
        go.transform.SetParent(userPanel.transform, false);

        //エフェクトの表示
        part.Play();                       //エフェクト表示

        // Destroyed 0.5 s after the 3 s emission and lifetime end.
        Destroy(go, startTime + 0.5f);
    }

    //通常リーチ敗北
    private IEnumerator RouletteNG()
    {
        //コンボ・リセット
        StageScript.ComboCountSet(0);

        // Resetting the combo means the next hit starts again at combo 1.
        SoundScript.Fail_Start();

        yield return new WaitForSeconds(0.5f);

        //リーチを外れた
        rltMode = RLT_MODE.NON;

        //ストップボタン
        stopBtn.SetActive(false);    //非表示
        //スタートボタン
        startBtn.SetActive(true);     //表示

        if(uraFlag)
        {
            //リーチ外れ時の裏付きスタート
            Start_Click();
        }
    }

    //神の旗当たり演出
    private IEnumerator GodRouletteOK()
    {
        // Resets the Bann to 1 before switching to the god scene. This coroutine credits no coins.
        StageScript.BannSelectSet(1);
        yield return new WaitForSeconds(1.0f);
        SoundScript.God_Start();
        SceneManager.LoadScene("god");  //神リーチ画面へ
    }

    //神の旗外れ演出
    private IEnumerator GodRouletteNG()
    {
        // Resets the combo and the Bann, then waits 2 s before restoring the Bann 1 sprite and the
        // idle state.
        StageScript.ComboCountSet(0);       //コンボ・リセット

        StageScript.BannSelectSet(1);
        SoundScript.Fail_Start();

        yield return new WaitForSeconds(2.0f);

        bannImage.sprite = Resources.Load<Sprite>("Stripes/Bann/1");  //Normal旗の画像に戻す

        //リーチを外れた
        rltMode = RLT_MODE.NON;

        //ストップボタン
        stopBtn.SetActive(false);    //非表示
        //スタートボタン
        startBtn.SetActive(true);     //表示



    }

    private bool RotationChk()
    {
        bool chk = true;
        win = 0;
        Quaternion qua = roulette.transform.rotation;
        // eulerAngles.z lies in 0 to 360. Sectors are 40 degrees wide, and ADR1 spans both sides
        // of 0. For example, z 75 gives ADR3 and z 350 gives ADR1.
        int zVal = (int)qua.eulerAngles.z;

        //当たり位置チェック
        StageScript.BANN_DATA pos;
        if (zVal < 20)          //0~19
        {
            pos = StageScript.BANN_DATA.ADR1;
        }
        else if (zVal < 60)  //20~59
        {
            pos = StageScript.BANN_DATA.ADR2;
        }
        else if (zVal < 100) //60~99
        {
            pos = StageScript.BANN_DATA.ADR3;
        }
        else if (zVal < 140) //100~139
        {
            pos = StageScript.BANN_DATA.ADR4;
        }
        else if (zVal < 180) //140~179
        {
            pos = StageScript.BANN_DATA.ADR5;
        }
        else if (zVal < 220) //180~219
        {
            pos = StageScript.BANN_DATA.ADR6;
        }
        else if (zVal < 260) //220~259
        {
            pos = StageScript.BANN_DATA.ADR7;
        }
        else if (zVal < 300) //260~299
        {
            pos = StageScript.BANN_DATA.ADR8;
        }
        else if (zVal < 340) //300~339
        {
            pos = StageScript.BANN_DATA.ADR9;
        }
        else                    //340~360
        {
            pos = StageScript.BANN_DATA.ADR1;
        }
        win = StageScript.BannDataGet(StageScript.BannSelectGet(), pos);
        if (uraFlag)      //裏メニュー・ボーナス
        {
            //何か当たる抽選
            if (StageScript.SP_BannChk(StageScript.BannSelectGet()) == false)     //専用旗かチェック
            {
                // In Ura mode, any non-special Bann pays 50, 100 or 200 with equal odds, replacing
                // the sector's value.
                int kaku = Random.Range(0, 3);

                if (kaku == 0)
                {
                    win = 50;
                }
                else if (kaku == 1)
                {
                    win = 100;
                }
                else
                {
                    win = 200;
                }
            }
        }


        //当たり枚数によって、当り外れの返事をする
        if (win == 0)
        {
            chk = false;
            return chk;
        }

        return chk;
    }

    /// <summary>
    /// Returns true within about 2–3 degrees of each sector border used by RotationChk: 20, 60, …,
    /// 340. For example, z 58 is true and z 63 is false.
    /// </summary>
    private bool EdgeChk()
    {
        bool chk = false;
        Quaternion qua = roulette.transform.rotation;
        int zVal = (int)qua.eulerAngles.z;

        if (zVal >= 17 && zVal <= 22)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 57 && zVal <= 62)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 97 && zVal <= 102)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 137 && zVal <= 142)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 177 && zVal <= 182)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 217 && zVal <= 222)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 257 && zVal <= 262)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 297 && zVal <= 302)
        {
            chk = true;
            return chk;
        }
        else if (zVal >= 337 && zVal <= 342)
        {
            chk = true;
            return chk;
        }

        return chk;
    }

    //メニュー・ボタン
    public void Menu_Click()
    {
        // Loading a scene destroys this object and stops its coroutines, so an unpaid win or a
        // running spin is settled and the Bann is normalised first.
        CoinCheck();        //コイン獲得中ならコイン枚数反映
        BannCheck();        //旗状態チェック

        SoundScript.BGM_Stop();
        SoundScript.Stage_Start();

        SceneManager.LoadScene("menu");    //メニュー画面へ
    }
    //コレクション・ボタン
    public void Coll_Click()
    {
        CoinCheck();        //コイン獲得中ならコイン枚数反映
        BannCheck();        //旗状態チェック

        SoundScript.BGM_Stop();
        SoundScript.Stage_Start();

        SceneManager.LoadScene("collect");    //コレクション画面へ
    }
    //ランキング・ボタン
    public void Rank_Click()
    {
        CoinCheck();        //コイン獲得中ならコイン枚数反映
        BannCheck();        //旗状態チェック

        SoundScript.BGM_Stop();
        SoundScript.Stage_Start();

        SceneManager.LoadScene("ranking");    //ランキング画面へ
    }

    //シーン遷移前に、獲得中ならコイン枚数を変更する
    private void CoinCheck()
    {
        // The banner is shown only after getCoinFinal is computed and stays until RouletteOK
        // credits it, so the credited amount is already complete.
        if(getEffect.activeSelf)   //バナー演出中の場合
        {
            StageScript.CoinTotalSet(getCoinFinal);
            // RouletteOK may still credit in this frame, before the scene switch; it then adds 0.
            getCoinFinal = 0;
        }
        else if((rltMode != RLT_MODE.NON) && ((speed > 0) || (win != 0)))    //リーチ演出中の場合
        {
            // The wheel is still turning, or has stopped on a hit that is not yet paid, so the bet
            // deducted in Start_Click is given back. A stopped miss keeps it.
            StageScript.CoinTotalSet(betCoin);
        }
    }

    //シーン遷移前に、現在の旗の状態で使用確定したら終了させ、未使用ならNormalに戻る
    private void BannCheck()
    {
        // A god Bann with status 1 goes back to Bann 1. Other god Bann states are kept.
        if (StageScript.GodBannChk(StageScript.BannSelectGet()) == true)     //神の旗なら
        {
            if(StageScript.BannStatusGet(StageScript.BannSelectGet()) == 1)    //使用確定中だったら
            {
                StageScript.BannSelectSet(1);      //Normal旗に戻る
            }
        }

        // A special Bann with no spins left goes back to Bann 1.
        if (StageScript.SP_BannChk(StageScript.BannSelectGet()) == true)     //専用旗かチェック
        {
            //回転数０時しかない
            if (StageScript.BannSP_Get() == 0)
            {
                StageScript.BannSelectSet(1);      //Normal旗に戻る
            }
        }
    }
}
