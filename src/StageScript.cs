/*
 * Keeps the game's unlock, selection and progress state in static fields and writes each change to
 * PlayerPrefs straight away. Start takes one of three paths: it writes first-run defaults, or it
 * fills a completed state once for a particular stored name, or it loads saved values, so the
 * static getters return saved data only after some instance's Start has run. Back, waku and hane
 * items are addressed by a code, 11 + group*10 + grade, while boards, collectibles and effects use
 * 1-based numbers, and every lookup table and buy method shares these schemes. Buying an item sets
 * it to 2, adds its bonus, and then either sets the next grade to 1 or counts a finished group.
 */
using UnityEngine;
using UnityEngine.Rendering;			//スプラッシュスクリーンステータス
using UnityEngine.UI;					//Unity UI
using UnityEngine.SceneManagement;		//SceneManager

//--------------------------------------------------------------
// ステージデータ管理
//--------------------------------------------------------------
public class StageScript : MonoBehaviour {

	//--------------------------------------------------------------
	// 定数
	//--------------------------------------------------------------
	private const int DEB_SW = 0;		//デバッグSW
	/// <summary>
	/// Grades per back, waku or hane group; it is the second dimension of their status and data
	/// tables, and the grade digit of an item code runs from 0 to 4.
	/// </summary>
	private const int GRADE_MAX = 5;	//グレードMAX
	/// <summary>
	/// Back groups, matching the rows of backStatus, backData and backPrice.
	/// </summary>
	private const int BACK_MAX = 6;		//背景MAX
	private const int WAKU_MAX = 8;		//枠MAX
	private const int HANE_MAX = 8;		//羽MAX
	private const int BANN_MAX= 22;		//盤面MAX
	/// <summary>
	/// Collectible count; collectName, collectData and collectPrice each hold 35 entries.
	/// </summary>
	private const int COLL_MAX = 35;	//コレクトMAX
	/// <summary>
	/// Effect count, matching the five entries of effectName and effectStr.
	/// </summary>
	private const int EFCT_MAX= 5;		//演出MAX
	/// <summary>
	/// Board number 21 in the 1-based scheme; GodBannChk and BannPriceGet compare against it.
	/// </summary>
	private const int GOD_BANN= 21;		//神盤面の配列番号
	/// <summary>
	/// Board number 22, the last row of bannData; SP_BannChk tests for it.
	/// </summary>
	private const int SP_BANN = 22;		//SP盤面の配列番号
	/// <summary>
	/// Frame and wing completion counters grow by this amount per finished group, and FullCompChk
	/// divides them by it.
	/// </summary>
	private const int COMP_BNS= 5;		//完コンボーナス

	//--------------------------------------------------------------
	// 列挙体
	//--------------------------------------------------------------
	public enum BACK_DATA{
		/// <summary>
		/// Selects the third index of backData: PERCENT reads column 0 and ADD reads column 1, the
		/// value that Start and BackBuy add to backBonus.
		/// </summary>
		PERCENT = 0,	//背景％
		ADD,			//背景計算用加算定数
	};
	/// <summary>
	/// ADR1 to ADR9 select columns 0 to 8 of a bannData row in BannDataGet.
	/// </summary>
	public enum BANN_DATA{
		ADR1 = 0,	//調査項目1
		ADR2,		//調査項目2
		ADR3,		//調査項目3
		ADR4,		//調査項目4
		ADR5,		//調査項目5
		ADR6,		//調査項目6
		ADR7,		//調査項目7
		ADR8,		//調査項目8
		ADR9,		//調査項目9
	}

	//--------------------------------------------------------------
	// staticデータ(取出す時用)
	//--------------------------------------------------------------
	//1:獲得済　2:獲得 3:未獲得
	static private int[,] backStatus = new int[BACK_MAX,GRADE_MAX];
	/// <summary>
	/// Like backStatus, each cell holds 0, 1 or 2 in the code below: the buy methods act only on a
	/// 1 and turn it into 2, and Start's first run sets 1 on the cells that can be bought first.
	/// </summary>
	static private int[,] wakuStatus = new int[WAKU_MAX,GRADE_MAX];
	static private int[,] haneStatus = new int[HANE_MAX,GRADE_MAX];
	/// <summary>
	/// Indexed by board number minus 1. BannBuy moves a 1 to 2 and opens the next board, and
	/// GodBannUse moves index 20 from 2 back to 1.
	/// </summary>
	static private int[] bannStatus = new int[BANN_MAX];
	/// <summary>
	/// Counters rather than flags: CollFind adds 1 for each find, at the collectible number minus
	/// 1.
	/// </summary>
	static private int[] collStatus = new int[COLL_MAX];
	/// <summary>
	/// Per-effect counters, raised by EfctFind in the same way.
	/// </summary>
	static private int[] efctStatus = new int[EFCT_MAX];
	/// <summary>
	/// Held only in memory; ComboCountSet never writes it to PlayerPrefs, so it starts at 0 on each
	/// launch.
	/// </summary>
	static private int comboCount = 0;

	//背景データ　背景：配列 [0]:％(演出発生％) [1]:同時発生演出数
	static private float[,,] backData = new float[,,]{	//背景％：演出同時数データ
		{ { 10, 3 }, { 12, 3 }, { 15, 3 }, { 17, 3 }, { 20, 3 } },			//WHITE　
		{ { 10, 5 }, { 12, 5 }, { 15, 5 }, { 17, 5 }, { 20, 5 } },			//BLUE
		{ { 10, 7 }, { 12, 7 }, { 15, 7 }, { 17, 7 }, { 20, 7 } },			//RED
		{ { 10, 10 }, { 12, 10 }, { 15, 10 }, { 17, 10 }, { 20, 10 } },		//BLACK
		{ { 10, 20 }, { 12, 20 }, { 15, 20 }, { 17, 20 }, { 20, 20 } },		//GOLD
		{ { 10, 30 }, { 12, 30 }, { 15, 30 }, { 17, 30 }, { 20, 30 } },		//RAINBOW
	};
	/// <summary>
	/// Price by back group (row) and grade (column), read through BackPriceGet; the values exceed
	/// the int range, so the table is long.
	/// </summary>
	static private long[,] backPrice = new long[,]{		//背景価格
		{18000, 36000, 54000, 72000, 108000 },				//WHITE
		{960000, 2400000, 4800000, 7200000, 9600000 },		//BLUE
		{40000000, 80000000, 120000000, 160000000, 200000000 },	//RED
		{2250000000, 3375000000L, 4500000000L, 5625000000L, 6750000000L },//BLACK
		{122000000000L, 183000000000L, 244000000000L, 305000000000L, 366000000000L },//GOLD
		{7878000000000L, 10504000000000L, 13130000000000L, 15756000000000L, 18382000000000L },//RAINBOW
	};

	//枠羽データ　枠羽：配列 [0]:追加装飾倍率
	static private float[,] wakuHaneData = new float[,]{	//枠羽データ：追加装飾倍率 0.5(0.5% up) 1(1% up)
		{ 0.5f, 0.5f, 0.5f, 0.5f, 0.5f },	//WOOD　
		{ 1,  1,  1,  1,  1 },	//LITE STEEL
		{ 3,  3,  3,  3,  3 },	//STEEL
		{ 5,  5,  5,  5,  5 },	//METAL
		{ 7,  7,  7,  7,  7 },	//MITHRIL
		{ 10, 10, 10, 10, 10 },	//TITAN
		{ 15, 15, 15, 15, 15 },	//COSMIOS
		{ 20, 20, 20, 20, 20 },	//CHRISTAL
	};
	/// <summary>
	/// Shared by WakuPriceGet and HanePriceGet, so a waku and a hane with the same code cost the
	/// same; wakuHaneData is shared by WakuDataGet and HaneDataGet in the same way.
	/// </summary>
	static private long[,] wakuHanePrice = new long[,]{	//枠羽価格
		{7200, 10800, 18000, 25200, 36000 },	//WHITE 
		{960000, 2400000, 4800000, 7200000, 9600000 },//GROW
		{8000000, 16000000, 24000000, 32000000, 40000000 },//BLUE
		{80000000, 120000000, 160000000, 200000000, 240000000 },//ICE
		{1125000000, 2250000000L, 3375000000L, 4500000000L, 5625000000L },//WHITE INDIGO
		{30500000000L, 61000000000L, 91500000000L, 122000000000L, 152500000000L },//BLACK INDIGO
		{2626000000000L, 3939000000000L, 5252000000000L, 7878000000000L, 10504000000000L },//RED
		{14930000000000L, 22395000000000L, 29860000000000L, 37325000000000L, 44790000000000L },//INDIGO
	};

	//盤面データ　盤面：配列 [0]:(1)（未使用) (2)(未使用)
	//						  [1]:(1)エクステンドの時に進む　(2)フィーバーの時の出る確率
	//						  [2]:(1)エクステンドの時に出るコイン倍率(x/1000) 	(2)フィーバー発生確率
	//						  [3]:(1)RUSHの時に進む(ｷゼ2000,ｷゴ5000,ｷレ190) 	(2)演出発生確率
	//						  [4]:(1)RUSHの時のコイン,チケット,花火倍率(x/1000) (2)演出同時発生数
	//						  [5]:(1)(未使用) 					(2)コンボ効果
	//						  [6]:(1)(未使用)
	//						  [7]:(1)(未使用) 					(2)完コン効果の倍率
	//						  [8]:(1)(未使用) 					(2)コレクト確率
	static private int[,] bannData = new int[,]{	//盤面％：演出同時数データ
		{  3,  2, 	1,  3,  1, 0,  2, 2, 1 },	//クラシック
		{  3,  2,  	1,  3,  1, 0,  3, 2, 1 },	//アーリー
		{  3,  2,  	2,  3,  2, 0,  3, 2, 1 },	//ファンシー
		{  4,  0,  	2,  4,  3, 0,  4, 2, 1 },	//ゴールド
		{  4,  0,   3,  4,  3, 0,  4, 3, 1 },	//ミルフィーユ
		{  5,  0,  	3,  1,  4, 0,  4, 3, 4 },	//ジューン
		{  5,  0,  	3,  5,  4, 0,  5, 3, 1 },	//RUSH
		{  7,  0, 	3,  5,  4, 0,  5, 3, 1 },	//ミラクル
		{  7,  0, 	3,  7,  3, 0,  7, 2, 1 },	//GOLD　RUSH
		{  10, 3,  	0,  7,  3, 0,  7, 2, 0 },	//フェスティバル
		{  10, 1,  	0, 10,  2, 0, 10, 1, 0 },	//アミューズ
		{  20, 1,  	0,  7,  1, 0, 10, 1, 0 },	//トリック
		{  20, 5,  	0, 10,  5, 0, 10, 5, 0 },	//プレミアム
		{  20, 5, 	0, 20,  5, 0, 20, 5, 0 },	//サプライズ
		{  30, 7,  	0, 20,  7, 0, 20, 7, 0 },	//イリュージョン
		{  30, 7,  	0, 30,  7, 0, 30, 7, 0 },	//ディライト
		{  40, 10, 	0, 30, 10, 0, 30, 10, 0 },	//エンジョイ
		{  40, 10, 	0, 40, 10, 0, 40, 10, 0 },	//ハッピー
		{  50, 20, 	0, 40, 20, 0, 40, 20, 0 },	//ポップ
		{  50, 40, 	0, 50, 30, 0, 50, 20, 0 },	//ユメマジック
		{ 1, 0, 0,  0, 0, 0, 0, 0, 0 },				//神話
		{ 200, 100, 50, 200, 100, 50, 200, 100, 50 },//新生祭
	};
	/// <summary>
	/// Indexed by board number minus 1 for boards 1 to 20; board 1 costs 0, and the price for
	/// GOD_BANN comes from BannPriceGet instead.
	/// </summary>
	static private long[] bannPrice = new long[]{	//盤面価格
		0,		//クラシック
		50000,	//アーリー
		1800000,//ファンシー
		4800000,//ゴールド
		7200000,//ミルフィーユ
		12000000,//ジューン
		120000000,//RUSH
		224000000,//ミラクル
		336000000,//GOLD RUSH
		4500000000,//フェスティバル
		5625000000,//アミューズ
		13500000000,//トリック
		91500000000,//プレミアム
		122000000000, //サプライズ 
		274500000000,//イリュージョン
		366000000000,	//ディライト
		5252000000000,	//エンジョイ
		7878000000000,	//ハッピー
		13130000000000,	//ポップ
		29860000000000,	//ユメマジック
	};
	//コレクトデータ
	static private string[] collectName = new string[]{	//コレクト名
		"白鳥の羽",		//1種	1-3
		"黒鳥の羽",		//2種
		"青い鳥の羽",	//3種
		"火の鳥の羽",	//4種
		"極楽鳥の羽",	//5種

		"深紅の薔薇",	//6種	6-9
		"碧瑠璃の薔薇",	//7種
		"白藍の薔薇",	//8種
		"黄金の薔薇",	//9種
		"イエロースター",//10種 10-12
		"ブルースター",	//11種
		"レインボースター",//12種
		"白の耀き",		//13種 13-16
		"白の煌めき",	//14種
		"虹の耀き",		//15種
		"虹の煌めき",	//16種
		"ルビー",		//17種 17-21
		"サファイア",	//18種
		"エメラルド",	//19種
		"パール",		//20種
		"ダイヤモンド",	//21種
		"プチRUSH",		//22種 22-26
		"RUSH",			//23種
		"GOLD RUSH",	//24種
		"トランプ(A)",	//25種 25-27
		"トランプ(JOKER)",//26種
		"札",			//27種 27-29
		"札ビラ",		//28種
		"札束", 		//29種
		"某人間の顔",	//30種 30-32
		"光輪桜",		//31種
		"3連打ち上げ花火",		//32種
		"海賊の宝",		//33種 33-35
		"CHANCEボタン",	//34種
		"GOD!!",	//35種
	};
	/// <summary>
	/// Read by CollDataGet with number minus 1; its 35 entries line up by index with collectName
	/// and collectPrice.
	/// </summary>
	static private float[] collectData = new float[]{	//コレクト倍率
		3,		//1種
		1.5f,	//2種
		1,		//3種
	  0.7f,		//4種
	  0.4f,		//5種

		3,		//6種
		1.5f,	//7種
		1,		//8種
		0.4f,	//9種

		1,		//10種
		0.7f,	//11種
		0.3f,	//12種

		0.7f,	//13種
		0.5f,	//14種
		0.3f,	//15種
		0.2f,	//16種

		0.7f,	//17種
		0.5f,	//18種
		0.4f,	//19種
		0.3f,	//20種
		0.2f,	//21種

		0.2f,	//22種
		0.1f,	//23種
		0.05f,	//24種

		0.1f,	//25種
		0.05f,	//26種

		0.2f,	//27種
		0.1f,	//28種
		0.05f,	//29種

		0.05f,	//30種
		0.04f,	//31種
		0.03f,	//32種

		0.02f,	//33種
		0.01f,	//34種
		0.01f,	//35種
	};
	/// <summary>
	/// Read by CollPriceGet with number minus 1; the values pass the int range, so the table is
	/// long.
	/// </summary>
	static private long[] collectPrice = new long[]{	//コレクト価格
		10000000000000,	//1種
		20000000000000,	//2種
		30000000000000,	//3種
		40000000000000,	//4種
		60000000000000,	//5種

		10000000000000,	//6種
		20000000000000,	//7種
		30000000000000,	//8種
		60000000000000,	//9種

		30000000000000,	//10種
		40000000000000,	//11種
		70000000000000,	//12種

		40000000000000,	//13種
		50000000000000,	//14種
		70000000000000,	//15種
		80000000000000, //16種

		40000000000000, //17種
		50000000000000, //18種
		60000000000000, //19種
	 	70000000000000, //20種
		80000000000000, //21種

		80000000000000, //22種
		90000000000000, //23種
		100000000000000L,//24種

		90000000000000,	//25種
		100000000000000L,//26種

		80000000000000,	//27種
		90000000000000,	//28種
		100000000000000L,//29種

		100000000000000L,//30種
		200000000000000L,//31種
		300000000000000L,//32種

		400000000000000L,//33種
		500000000000000L,//34種
		777777777777777L,//35種
	};

	//演出データ
	static private string[] effectName = new string[]{	//演出名
		"閃光",		//1種
		"蛍火",		//2種
		"炎の環",	//3種
		"爆発",		//4種
		"雷光",		//5種
	};
	/// <summary>
	/// Paired by index with effectName; EffectNameGet joins the two.
	/// </summary>
	static private string[] effectStr = new string[]{	//演出確率
		"期待度 3%",	//1種
		"期待度 7%",	//2種
		"期待度 10%",	//3種
		"期待度 15%",	//4種
		"期待度 80%",	//5種
	};

	//--------------------------------------------------------------
	// staticデータ(入力用)
	//--------------------------------------------------------------
	//選択中の背景番号,枠番号,羽番号
	private static int backSel, wakuSel, haneSel, bannSel;
	//選択中の背景の加算倍率
	private static float backBonus, wakuBonus, haneBonus;
	//獲得している背景の順番,枠,羽
	private static int backComp, wakuComp, haneComp;
	//総獲得コイン数
	private static long coinTotal;
	//SP盤面に移行するまでの残り回数
	private static int bannSP;
	//ルーレットを動かす残り回数
	private static int rltCount;
	//次に出るコレクトのアドレス
	private static int collForce;
	//ベットしているコイン数
	private static int betCoin;

	//--------------------------------------------------------------
	// スクリプトの実行開始直後、Update()関数の直前に呼び出されます。
	//--------------------------------------------------------------
	void Start () {
		// Exactly one of the three branches runs per call, tested in this order: first run while
		// the Initialize flag is 0; a one-time completed fill while the Arara flag is 0 and the
		// stored Name equals a fixed value; otherwise a plain load. Every branch fills the same
		// static fields, so whichever scene's StageScript starts refreshes the state for all
		// callers.
		int init, arara;
		string name;

		//出荷状態
		init= PlayerPrefs.GetInt("Initialize", 0);
		// Both flags read 0 when their keys are absent, so a fresh install always takes the first
		// branch.
		arara = PlayerPrefs.GetInt("Arara", 0);
		name = PlayerPrefs.GetString("Name", string.Empty);
		if( init == 0 ){
			//出荷状態
			for( int i = 0; i < BACK_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					// First-run layout for group i and grade j: cell [0,0] is 2 and [0,1] is 1,
					// grade 0 of every other group is 1, and everything else is 0. The player
					// therefore starts with one item and can buy its next grade or the first grade
					// of any other group.
					if( i == 0 && j == 0 ){
						backStatus[i,j] = 2;
					}
					else if( i == 0 && j == 1 ){
						backStatus[i,j] = 1;
					}
					else if( j == 0 ){
						backStatus[i,j] = 1;
					}
					else{
						backStatus[i,j] = 0;
					}
					// The key is the prefix followed by both digits, e.g. i=2, j=3 gives Back23;
					// BackBuy writes the same keys from its decoded group and grade.
					PlayerPrefs.SetInt("Back"+i+j,backStatus[i,j]);
				}
			}
			// Code 11 is group 0 grade 0, the cell set to 2 above, and BackDataGet(11, ADD) reads
			// backData[0,0,1] = 3 as the starting bonus.
			backSel = 11;
			PlayerPrefs.SetInt("BackSel",backSel);
			backBonus = BackDataGet( backSel, BACK_DATA.ADD );
			PlayerPrefs.SetFloat("BackBonus",backBonus);
			backComp = 0;
			PlayerPrefs.SetInt("BackComp",backComp);
			for( int i = 0; i < WAKU_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					if( i == 0 && j == 0 ){
						wakuStatus[i,j] = 2;
					}
					else if( i == 0 && j == 1 ){
						wakuStatus[i,j] = 1;
					}
					else if( j == 0 ){
						wakuStatus[i,j] = 1;
					}
					else{
						wakuStatus[i,j] = 0;
					}
					PlayerPrefs.SetInt("Waku"+i+j,wakuStatus[i,j]);
				}
			}
			// Same scheme as back: code 11 selects waku cell [0,0], and WakuDataGet(11) returns
			// 0.5 as the starting bonus.
			wakuSel = 11;
			PlayerPrefs.SetInt("WakuSel",wakuSel);
			wakuBonus = WakuDataGet( wakuSel );
			PlayerPrefs.SetFloat("WakuBonus",wakuBonus);
			wakuComp = 0;
			PlayerPrefs.SetInt("WakuComp",wakuComp);
			for( int i = 0; i < HANE_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					if( i == 0 && j == 0 ){
						haneStatus[i,j] = 2;
					}
					else if( i == 0 && j == 1 ){
						haneStatus[i,j] = 1;
					}
					else if( j == 0 ){
						haneStatus[i,j] = 1;
					}
					else{
						haneStatus[i,j] = 0;
					}
					PlayerPrefs.SetInt("Hane"+i+j,haneStatus[i,j]);
				}
			}
			// Hane follows the same pattern and also starts with a bonus of 0.5 from the shared
			// table.
			haneSel = 11;
			PlayerPrefs.SetInt("HaneSel",haneSel);
			haneBonus = HaneDataGet( haneSel );
			PlayerPrefs.SetFloat("HaneBonus",haneBonus);
			haneComp = 0;
			PlayerPrefs.SetInt("HaneComp",haneComp);
			for( int i = 0; i < BANN_MAX; i++ ){
				// Indexes 0 and 21 start at 2 and indexes 1 and 20 start at 1; bannSel 1 below is
				// the 1-based number for index 0.
				if( i == 0 || i == GOD_BANN ){
					bannStatus[i] = 2;
				}
				else if( i == 1 || i == 20 ){
					bannStatus[i] = 1;
				}
				else{
					bannStatus[i] = 0;
				}
				PlayerPrefs.SetInt("Bann"+i,bannStatus[i]);
			}
			bannSel = 1;
			PlayerPrefs.SetInt("BannSel",bannSel);
			for( int i = 0; i < COLL_MAX; i++ ){
				collStatus[i] = 0;
				PlayerPrefs.SetInt("Coll"+i,collStatus[i]);
			}
			for( int i = 0; i < EFCT_MAX; i++ ){
				efctStatus[i] = 0;
				PlayerPrefs.SetInt("Efct"+i,efctStatus[i]);
			}
			// PlayerPrefs stores int, not long, so the 64-bit total is split into a high and a low
			// 32-bit half; 100 gives Coin_h 0 and Coin_l 100.
			coinTotal = 100;
			PlayerPrefs.SetInt("Coin_h",(int)( coinTotal >> 32 ));
			PlayerPrefs.SetInt("Coin_l",(int)( coinTotal & 0xffffffff ));
			bannSP = 0;
			PlayerPrefs.SetInt("BannSP",bannSP);
			rltCount = 0;
			PlayerPrefs.SetInt("RltCount",rltCount);
			collForce = 0;
			PlayerPrefs.SetInt("CollForce",collForce);

			// With Initialize at 1, later launches skip this branch and load the saved data.
			PlayerPrefs.SetInt("Initialize",1);
			PlayerPrefs.Save();
		}
		//RTA計測用
		else if( arara == 0 && name == "ARARA" ){
			//全回収状態
			for( int i = 0; i < BACK_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					// Every back cell becomes 2, the purchased state.
					backStatus[i,j] = 2;
					PlayerPrefs.SetInt("Back"+i+j,backStatus[i,j]);
				}
			}
			backSel = PlayerPrefs.GetInt("BackSel", 0);
			// 375 is the sum of every ADD value in backData: 5 grades times 3, 5, 7, 10, 20 and
			// 30, that is 15+25+35+50+100+150.
			backBonus = 375f;
			PlayerPrefs.SetFloat("BackBonus",backBonus);
			// Backgrounds add 1 per completed group.
			backComp = BACK_MAX;
			PlayerPrefs.SetInt("BackComp",backComp);
			for( int i = 0; i < WAKU_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					wakuStatus[i,j] = 2;
					PlayerPrefs.SetInt("Waku"+i+j,wakuStatus[i,j]);
				}
			}
			wakuSel = PlayerPrefs.GetInt("WakuSel", 0);
			// 307.5 is the sum of all wakuHaneData entries: 5 grades times 0.5, 1, 3, 5, 7, 10, 15
			// and 20, that is 2.5+5+15+25+35+50+75+100.
			wakuBonus = 307.5f;
			PlayerPrefs.SetFloat("WakuBonus",wakuBonus);
			// Eight finished groups at COMP_BNS each gives 40, which FullCompChk turns back into
			// 40/5 = 8.
			wakuComp = WAKU_MAX * COMP_BNS;
			PlayerPrefs.SetInt("WakuComp",wakuComp);
			for( int i = 0; i < HANE_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					haneStatus[i,j] = 2;
					PlayerPrefs.SetInt("Hane"+i+j,haneStatus[i,j]);
				}
			}
			haneSel = PlayerPrefs.GetInt("HaneSel", 0);
			// Same total as waku, because hane reads the same wakuHaneData table.
			haneBonus = 307.5f;
			PlayerPrefs.SetFloat("HaneBonus",haneBonus);
			haneComp = HANE_MAX * COMP_BNS;
			PlayerPrefs.SetInt("HaneComp",haneComp);
			for( int i = 0; i < BANN_MAX; i++ ){
				// Index 20 is left at 1 while every other board, including board 20 at index 19,
				// is set to 2.
				if( i == 20 ){
					bannStatus[i] = 1;
				}
				else{
					bannStatus[i] = 2;
				}
				PlayerPrefs.SetInt("Bann"+i,bannStatus[i]);
			}
			bannSel = PlayerPrefs.GetInt("BannSel", 0);
			// Collectible and effect counters, the selections and collForce are kept from saved
			// data in this branch, not overwritten.
			for( int i = 0; i < COLL_MAX; i++ ){
				collStatus[i] = PlayerPrefs.GetInt("Coll"+i, 0);
			}
			for( int i = 0; i < EFCT_MAX; i++ ){
				efctStatus[i] = PlayerPrefs.GetInt("Efct"+i,0);
			}
			coinTotal = 1303068605359680;
			PlayerPrefs.SetInt("Coin_h",(int)( coinTotal >> 32 ));
			PlayerPrefs.SetInt("Coin_l",(int)( coinTotal & 0xffffffff ));
			bannSP = 77;
			PlayerPrefs.SetInt("BannSP",bannSP);
			rltCount = 1602;
			PlayerPrefs.SetInt("RltCount",rltCount);
			collForce = PlayerPrefs.GetInt("CollForce",0);

			// Arara at 1 stops this branch from running on later launches, and Initialize already
			// keeps the first-run branch off.
			PlayerPrefs.SetInt("Arara",1);
			PlayerPrefs.Save();
		}
		//所持データ
		else{
			for( int i = 0; i < BACK_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					// Missing keys read as 0, the locked value.
					backStatus[i,j] = PlayerPrefs.GetInt("Back"+i+j, 0);
				}
			}
			backSel = PlayerPrefs.GetInt("BackSel", 0);
			backBonus = PlayerPrefs.GetFloat("BackBonus", 0);
			backComp = PlayerPrefs.GetInt("BackComp", 0);
			for( int i = 0; i < WAKU_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					wakuStatus[i,j] = PlayerPrefs.GetInt("Waku"+i+j, 0);
				}
			}
			wakuSel = PlayerPrefs.GetInt("WakuSel", 0);
			wakuBonus = PlayerPrefs.GetFloat("WakuBonus", 0);
			wakuComp = PlayerPrefs.GetInt("WakuComp", 0);
			for( int i = 0; i < HANE_MAX; i++ ){
				for( int j = 0; j < GRADE_MAX; j++ ){
					haneStatus[i,j] = PlayerPrefs.GetInt("Hane"+i+j, 0);
				}
			}
			haneSel = PlayerPrefs.GetInt("HaneSel", 0);
			haneBonus = PlayerPrefs.GetFloat("HaneBonus", 0);
			haneComp = PlayerPrefs.GetInt("HaneComp", 0);
			for( int i = 0; i < BANN_MAX; i++ ){
				bannStatus[i] = PlayerPrefs.GetInt("Bann"+i, 0);
			}
			bannSel = PlayerPrefs.GetInt("BannSel", 0);
			for( int i = 0; i < COLL_MAX; i++ ){
				collStatus[i] = PlayerPrefs.GetInt("Coll"+i, 0);
			}
			for( int i = 0; i < EFCT_MAX; i++ ){
				efctStatus[i] = PlayerPrefs.GetInt("Efct"+i, 0);
			}
			// Each half is cast to uint before combining, so a negative stored int is read as its
			// unsigned bits. For example, a total of 3000000000 was saved as Coin_h 0 and Coin_l
			// -1294967296, and the cast turns that back into 3000000000.
			coinTotal = (uint)PlayerPrefs.GetInt("Coin_h",0);
			coinTotal = (coinTotal << 32 ) + (uint)PlayerPrefs.GetInt("Coin_l",0);
			bannSP = PlayerPrefs.GetInt("BannSP",0);
			// With DEB_SW fixed at 0 this override does not run; setting it to 1 makes every load
			// from saved data start with bannSP at 1000.
			if( DebugSwGet() == 1 ){
				bannSP = 1000;
			}
			rltCount = PlayerPrefs.GetInt("RltCount",0);
			collForce = PlayerPrefs.GetInt("CollForce",0);
		}
	}

	//==============================================
	// デバッグ用Getter/Setter
	//==============================================
	//--------------------------------------------------------------
	// 　 デバッグスイッチの取得
	//--------------------------------------------------------------
	public static int DebugSwGet(){
		return DEB_SW;
	}

	//--------------------------------------------------------------
	// 　 グレードMAXの取得
	//--------------------------------------------------------------
	public static int GradeMaxGet(){
		return GRADE_MAX;
	}

	//--------------------------------------------------------------
	// 　 背景MAXの取得
	//--------------------------------------------------------------
	public static int BackMaxGet(){
		return BACK_MAX;
	}

	//--------------------------------------------------------------
	// 　 枠MAXの取得
	//--------------------------------------------------------------
	public static int WakuMaxGet(){
		return WAKU_MAX;
	}

	//--------------------------------------------------------------
	// 　 羽MAXの取得
	//--------------------------------------------------------------
	public static int HaneMaxGet(){
		return HANE_MAX;
	}

	//--------------------------------------------------------------
	// 　 盤面MAXの取得
	//--------------------------------------------------------------
	public static int BannMaxGet(){
		return BANN_MAX;
	}

	//--------------------------------------------------------------
	// 　 コレクトMAXの取得
	//--------------------------------------------------------------
	public static int CollMaxGet(){
		return COLL_MAX;
	}

	//--------------------------------------------------------------
	// 　 完コンボーナスの取得
	//--------------------------------------------------------------
	public static int CompBonusGet(){
		// Lets callers turn wakuComp or haneComp into group counts by dividing by the step that
		// WakuBuy and HaneBuy add.
		return COMP_BNS;
	}

	//--------------------------------------------------------------
	// 　 背景獲得状況の取得
	//--------------------------------------------------------------
	public static int BackStatusGet( int no ){
		// Decodes code = 11 + group*10 + grade: e.g. 34 becomes 23, which is group 2, grade 3. A
		// code below 11, a grade digit above 4 or a group past the table gives an index outside
		// the array and throws IndexOutOfRangeException.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return backStatus[g,grd];
	}

	//--------------------------------------------------------------
	// 　 枠獲得状況の取得
	//--------------------------------------------------------------
	public static int WakuStatusGet( int no ){
		// Same code decoding as BackStatusGet, over wakuStatus.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return wakuStatus[g,grd];
	}

	//--------------------------------------------------------------
	// 　 羽獲得状況の取得
	//--------------------------------------------------------------
	public static int HaneStatusGet( int no ){
		// Same code decoding as BackStatusGet, over haneStatus.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return haneStatus[g,grd];
	}

	//--------------------------------------------------------------
	// 　 盤面獲得状況の取得
	//--------------------------------------------------------------
	public static int BannStatusGet( int no ){
		// Board numbers are 1-based, so board 1 reads index 0.
		return bannStatus[no-1];
	}

	//--------------------------------------------------------------
	// 　 コレクト状況の取得
	//--------------------------------------------------------------
	public static int CollStatusGet( int no ){
		// Returns how many times the collectible has been found, not an owned flag.
		return collStatus[no-1];
	}

	//--------------------------------------------------------------
	// 　 演出状況の取得
	//--------------------------------------------------------------
	public static int EfctStatusGet( int no ){
		return efctStatus[no-1];
	}

	//--------------------------------------------------------------
	// 背景選択中
	//--------------------------------------------------------------
	public static void BackSelectSet( int back ){
		// Stores the code exactly as given, without a range check, and saves at once so the
		// selection survives a restart; BackSelectGet returns it unchanged.
		backSel = back;
		PlayerPrefs.SetInt("BackSel",backSel);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int BackSelectGet(){
		return backSel;
	}
	//--------------------------------------------------------------
	//枠選択中
	//--------------------------------------------------------------
	public static void WakuSelectSet( int waku ){
		wakuSel = waku;
		PlayerPrefs.SetInt("WakuSel",wakuSel);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int WakuSelectGet(){
		return wakuSel;
	}
	//--------------------------------------------------------------
	//羽選択中
	//--------------------------------------------------------------
	public static void HaneSelectSet( int hane ){
		haneSel = hane;
		PlayerPrefs.SetInt("HaneSel",haneSel);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int HaneSelectGet(){
		return haneSel;
	}
	//--------------------------------------------------------------
	//盤面選択中
	//--------------------------------------------------------------
	public static void BannSelectSet( int bann ){
		bannSel = bann;
		PlayerPrefs.SetInt("BannSel",bannSel);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int BannSelectGet(){
		return bannSel;
	}

	//--------------------------------------------------------------
	// 背景加算倍率
	//--------------------------------------------------------------
	public static void BackBonusSet( float add ){
		// Adds to the running total instead of replacing it, so each purchase's ADD value
		// accumulates into the bonus.
		backBonus += add;
		PlayerPrefs.SetFloat("BackBonus",backBonus);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static float BackBonusGet(){
		return backBonus;
	}

	//--------------------------------------------------------------
	// 枠加算倍率
	//--------------------------------------------------------------
	public static void WakuBonusSet( float add ){
		// Accumulates like BackBonusSet; WakuBuy passes WakuDataGet of the code it bought.
		wakuBonus += add;
		PlayerPrefs.SetFloat("WakuBonus",wakuBonus);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static float WakuBonusGet(){
		return wakuBonus;
	}

	//--------------------------------------------------------------
	// 羽加算倍率
	//--------------------------------------------------------------
	public static void HaneBonusSet( float add ){
		// Accumulates like BackBonusSet, fed by HaneBuy.
		haneBonus += add;
		PlayerPrefs.SetFloat("HaneBonus",haneBonus);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static float HaneBonusGet(){
		return haneBonus;
	}

	//--------------------------------------------------------------
	// 背景完コンボ進行度
	//--------------------------------------------------------------
	public static void BackCompSet( int add ){
		// Adds the given step; FullCompChk compares the total directly with BACK_MAX, so a value
		// past 6 also fails the check.
		backComp += add;
		PlayerPrefs.SetInt("BackComp",backComp);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int BackCompGet(){
		return backComp;
	}

	//--------------------------------------------------------------
	// 枠完コンボ進行度
	//--------------------------------------------------------------
	public static void WakuCompSet( int add ){
		// WakuBuy passes COMP_BNS, so while only buys change it the counter stays a multiple of 5.
		wakuComp += add;
		PlayerPrefs.SetInt("WakuComp",wakuComp);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int WakuCompGet(){
		return wakuComp;
	}

	//--------------------------------------------------------------
	// 羽完コンボ進行度
	//--------------------------------------------------------------
	public static void HaneCompSet( int add ){
		// Fed by HaneBuy with COMP_BNS, the same way as wakuComp.
		haneComp += add;
		PlayerPrefs.SetInt("HaneComp",haneComp);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int HaneCompGet(){
		return haneComp;
	}

	//--------------------------------------------------------------
	// 背景購入処理
	//--------------------------------------------------------------
	public static int BackBuy( int no ){
		// Returns the code of the grade it unlocked, or 0 when nothing was unlocked: either the
		// cell was not 1, or the top grade was bought. For example, buying 34 sets [2,3] to 2 and
		// [2,4] to 1 and returns 35, while buying 35 adds 1 to backComp and returns 0. No coins
		// are deducted here.
		int sts = 0;

		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		// Only a cell at 1 can be bought; at 0 or 2 nothing changes and 0 is returned.
		if( backStatus[g,grd] == 1 ){
			backStatus[g,grd] = 2;
			PlayerPrefs.SetInt("Back"+g+grd,backStatus[g,grd]);
			//加算倍率
			BackBonusSet( BackDataGet( no+11, BACK_DATA.ADD ) );

			// grd now names the next grade up; reaching GRADE_MAX means the whole group is
			// finished.
			grd ++;
			//Max時
			if( grd >= GRADE_MAX ){
				//完コン１加算
				BackCompSet(1);
			}
			//最上位以下時
			else{
				//1上のデータを有効化
				backStatus[g,grd] = 1;
				// Re-encodes the unlocked cell as a code, e.g. g=2, grd=4 gives 35.
				sts = g*10+grd+11;
				PlayerPrefs.SetInt("Back"+g+grd,backStatus[g,grd]);
			}
			PlayerPrefs.Save();
		}

		return sts;
	}

	//--------------------------------------------------------------
	// 枠購入処理
	//--------------------------------------------------------------
	public static int WakuBuy( int no ){
		// Same flow as BackBuy, except that a finished group adds COMP_BNS to wakuComp instead of
		// 1; e.g. buying 85, which is group 7 grade 4, adds 5 and returns 0.
		int sts = 0;
		//出現位置算出
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		if( wakuStatus[g,grd] == 1 ){
			wakuStatus[g,grd] = 2;
			PlayerPrefs.SetInt("Waku"+g+grd,wakuStatus[g,grd]);
			//加算倍率
			WakuBonusSet( WakuDataGet( no+11 ) );

			grd ++;
			//Max時
			if( grd >= GRADE_MAX ){
				//完コン５加算
				WakuCompSet(COMP_BNS);
			}
			else{
				//1上のデータを有効化
				wakuStatus[g,grd] = 1;
				sts = g*10+grd+11;
				PlayerPrefs.SetInt("Waku"+g+grd,wakuStatus[g,grd]);
			}
			PlayerPrefs.Save();
		}

		return sts;
	}

	//--------------------------------------------------------------
	// 羽購入処理
	//--------------------------------------------------------------
	public static int HaneBuy( int no ){
		// Mirrors WakuBuy, using haneStatus, the Hane keys and HaneDataGet.
		int sts = 0;

		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		if( haneStatus[g,grd] == 1 ){
			haneStatus[g,grd] = 2;
			PlayerPrefs.SetInt("Hane"+g+grd,haneStatus[g,grd]);
			//加算倍率
			HaneBonusSet( HaneDataGet( no+11 ) );

			grd ++;
			//Max時
			if( grd >= GRADE_MAX ){
				//完コン５加算
				HaneCompSet(COMP_BNS);
			}
			else{
				//1上のデータを有効化
				haneStatus[g,grd] = 1;
				sts = g*10+grd+11;
				PlayerPrefs.SetInt("Hane"+g+grd,haneStatus[g,grd]);
			}
			PlayerPrefs.Save();
		}

		return sts;
	}

	//--------------------------------------------------------------
	// 盤面購入処理
	//--------------------------------------------------------------
	public static int BannBuy( int no ){
		// Works on 1-based board numbers. Buying board 5 (index 4) while it is at 1 sets it to 2,
		// sets board 6 to 1 and returns 6. Boards 20 and above unlock nothing and return 0, and a
		// board not at 1 is left alone and also returns 0.
		int sts = 0;

		no --;
		if( bannStatus[no] == 1 ){
			bannStatus[no] = 2;
			PlayerPrefs.SetInt("Bann"+no,bannStatus[no]);

			//ゴットボタン付け替え時
			if( (no+1) >= 20 ){
			}
			//最上位以下時
			else{
				//1上のデータを有効化
				no ++;
				bannStatus[no] = 1;
				sts = no+1;
				PlayerPrefs.SetInt("Bann"+no,bannStatus[no]);
			}
			PlayerPrefs.Save();
		}
		return sts;
	}
	//--------------------------------------------------------------
	// GodBann使用処理
	//--------------------------------------------------------------
	public static void GodBannUse(){
		// Works on index GOD_BANN - 1 = 20; only a 2 is changed, back to 1, and any other value is
		// left as it is.
		int no = GOD_BANN - 1;

		if( bannStatus[no] == 2 ){
			bannStatus[no] = 1;
			PlayerPrefs.SetInt("Bann"+no, bannStatus[no]);
			PlayerPrefs.Save();
		}
	}

	//--------------------------------------------------------------
	// コレクト出現処理
	//--------------------------------------------------------------
	public static void CollFind( int no ){
		// Takes a 1-based collectible number and adds one find, so a number outside 1 to 35
		// throws.
		no --;
		collStatus[no] ++;
		PlayerPrefs.SetInt("Coll"+no, collStatus[no]);
		PlayerPrefs.Save();
	}

	//--------------------------------------------------------------
	// 演出発生処理
	//--------------------------------------------------------------
	public static void EfctFind( int no ){
		// Same counter logic for effect numbers 1 to 5.
		no --;
		efctStatus[no] ++;
		PlayerPrefs.SetInt("Efct"+no, efctStatus[no]);
		PlayerPrefs.Save();
	}

	//--------------------------------------------------------------
	// 総所持数更新
	//--------------------------------------------------------------
	public static void CoinTotalSet( long coin ){
		// Takes a delta, positive to add and negative to spend, and then clamps the total to 0
		// through 999999999999999999; e.g. 100 plus -150 stores 0.
		coinTotal += coin;
		if( coinTotal < 0 ){
			coinTotal = 0;
		}
		if( coinTotal > 999999999999999999 ){
			coinTotal = 999999999999999999;
		}
		// Split into two ints the same way Start does, so Start's load rebuilds the same long from
		// these two keys.
		PlayerPrefs.SetInt("Coin_h",(int)( coinTotal >> 32 ));
		PlayerPrefs.SetInt("Coin_l",(int)( coinTotal & 0xffffffff ));
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static long CoinTotalGet(){
		return coinTotal;
	}

	//--------------------------------------------------------------
	// SP盤面までの回数更新
	//--------------------------------------------------------------
	public static void BannSP_Set( int bann ){
		// Adds a delta and floors the result at 0, e.g. 3 plus -5 stores 0.
		bannSP += bann;
		if( bannSP < 0 ){
			bannSP = 0;
		}
		PlayerPrefs.SetInt("BannSP", bannSP);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int BannSP_Get(){
		return bannSP;
	}

	//--------------------------------------------------------------
	// ルーレット回転数更新
	//--------------------------------------------------------------
	public static void RltCount_Set( int count ){
		// Same delta-and-floor rule as BannSP_Set.
		rltCount += count;
		if( rltCount < 0 ){
			rltCount = 0;
		}
		PlayerPrefs.SetInt("RltCount", rltCount);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int RltCount_Get(){
		return rltCount;
	}

	//--------------------------------------------------------------
	// 次に出るコレクト更新
	//--------------------------------------------------------------
	public static void CollForce_Set( int coll ){
		// Replaces the stored value instead of adding to it, unlike the counters above.
		collForce = coll;
		PlayerPrefs.SetInt("CollForce", collForce);
		PlayerPrefs.Save();
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int CollForce_Get(){
		return collForce;
	}

	//--------------------------------------------------------------
	// ベットコイン数設定
	//--------------------------------------------------------------
	public static void BetCoinSet( int coin ){
		// Bet and combo values live only in memory and are never written to PlayerPrefs.
		betCoin = coin;
	}
	//--------------------------------------------------------------
	//--------------------------------------------------------------
	public static int BetCoinGet(){
		return betCoin;
	}
	//--------------------------------------------------------------
	//コンボ数設定
	//--------------------------------------------------------------
	public static void ComboCountSet(int count){
		comboCount = count;
	}
	//--------------------------------------------------------------
	//コンボ数取得
	//--------------------------------------------------------------
	public static int ComboCountGet(){
		return comboCount;
	}

	//--------------------------------------------------------------
	// 神盤面判定
	//--------------------------------------------------------------
	public static bool GodBannChk( int bann ){
		// Compares a 1-based board number with GOD_BANN, which is 21.
		bool sts = false;
		if( bann == GOD_BANN ){
			sts = true;
		}
		return sts;
	}

	//--------------------------------------------------------------
	// SP盤面判定
	//--------------------------------------------------------------
	public static bool SP_BannChk( int bann ){
		// Compares a 1-based board number with SP_BANN, which is 22.
		bool sts = false;
		if( bann == SP_BANN ){
			sts = true;
		}
		return sts;
	}

	//--------------------------------------------------------------
	// 完全コンプ判定
	//--------------------------------------------------------------
	public static bool FullCompChk(){
		// All four conditions must hold, and each uses exact equality: backComp exactly 6, waku
		// and hane group counts exactly 8 after integer division (so 40 to 44 passes, but 45 does
		// not), and board 20 at status 2.
		bool sts = false;
		// Dividing frame and wing progress by COMP_BNS gives finished groups. Board 20, which is
		// index 19, must also be owned.
		if( BackCompGet() == BACK_MAX &&
			(WakuCompGet()/COMP_BNS) == WAKU_MAX && (HaneCompGet()/COMP_BNS) == HANE_MAX &&
			BannStatusGet(20) == 2
		){
			sts = true;
		}
		return sts;
	}

	//--------------------------------------------------------------
	// 背景価格の取得
	//--------------------------------------------------------------
	public static long BackPriceGet( int no ){
		// Same code decoding as the status getters; e.g. 11 gives backPrice[0,0] = 18000.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return backPrice[g,grd];
	}
	//--------------------------------------------------------------
	// 背景大ボーナス倍率の取得
	//--------------------------------------------------------------
	public static float BackDataGet( int no, BACK_DATA adr ){
		// adr picks the column; e.g. BackDataGet(23, ADD) decodes to group 1, grade 2 and reads
		// backData[1,2,1] = 5.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return backData[g,grd,(int)adr];
	}
	//--------------------------------------------------------------
	// 枠価格の取得
	//--------------------------------------------------------------
	public static long WakuPriceGet( int no ){
		// Reads the table shared with HanePriceGet; e.g. 22 decodes to [1,1] and gives 2400000.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return wakuHanePrice[g,grd];
	}
	//--------------------------------------------------------------
	// 枠大ボーナス倍率の取得
	//--------------------------------------------------------------
	public static float WakuDataGet( int no ){
		// e.g. 31 decodes to group 2, grade 0 and gives wakuHaneData[2,0] = 3.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return wakuHaneData[g,grd];
	}

	//--------------------------------------------------------------
	// 羽価格の取得
	//--------------------------------------------------------------
	public static long HanePriceGet( int no ){
		// Identical lookup to WakuPriceGet, so equal codes give equal prices.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return wakuHanePrice[g,grd];
	}
	//--------------------------------------------------------------
	// 羽大ボーナス倍率の取得
	//--------------------------------------------------------------
	public static float HaneDataGet( int no ){
		// Identical lookup to WakuDataGet.
		no -= 11;
		int g = no / 10;
		int grd = no % 10;

		return wakuHaneData[g,grd];
	}

	//--------------------------------------------------------------
	// 盤面価格の取得
	//--------------------------------------------------------------
	public static long BannPriceGet( int no ){
		// GOD_BANN takes the constant below, and any other number reads bannPrice[no-1], so board
		// 1 costs 0 and board 20 costs 29860000000000; the start value of 3000 is overwritten on
		// both paths.
		long price = 3000;

		//神盤面
		if( no == GOD_BANN ){
			price = 200000000000;
		}
		else{
			price = bannPrice[no-1];
		}
		return price;
	}
	//--------------------------------------------------------------
	// 各盤面情報の取得
	//--------------------------------------------------------------
	public static int BannDataGet( int no, BANN_DATA adr ){
		// The row is the board number minus 1 and the column is adr; e.g. board 6 with ADR9 reads
		// 4.
		return bannData[no-1,(int)adr];
	}
	//--------------------------------------------------------------
	// コレクト情報の取得
	//--------------------------------------------------------------
	public static string CollNameGet( int no ){
		return collectName[no-1];
	}
	//--------------------------------------------------------------
	// コレクト倍率の取得
	//--------------------------------------------------------------
	public static float CollDataGet( int no ){
		return collectData[no-1];
	}
	//--------------------------------------------------------------
	// コレクト価格の取得
	//--------------------------------------------------------------
	public static long CollPriceGet( int no ){
		return collectPrice[no-1];
	}
	//--------------------------------------------------------------
	// 演出情報の取得
	//--------------------------------------------------------------
	public static string EffectNameGet( int no ){
		// Joins the name and the odds text with a newline and a space, giving two lines.
		return effectName[no-1] + "\n " + effectStr[no-1];
	}
}
