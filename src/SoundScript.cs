/*
 * Holds the game's audio clips and sources in static fields, so any script can play sound through
 * static methods. The object survives scene loads, and its Start loads every clip from Resources.
 * source[0] plays the background music, and source[1] plays sound effects through PlayOneShot, so
 * effects overlap and never replace the music.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
    public static AudioClip rltBGM;
    public static AudioClip menuBGM;
    public static AudioClip godBGM;
    public static AudioClip[] shotSound = new AudioClip[6];
    public static AudioClip[] coinSound = new AudioClip[2];
    public static AudioClip failSound;
    public static AudioClip backSound;
    public static AudioClip menuSound;
    public static AudioClip setSound;
    public static AudioClip stageSound;
    public static AudioClip godSound;
    public static AudioClip sccsSound;
    /// <summary>
    /// Filled in Start from this object's AudioSource components in their order. The static methods
    /// assume at least two sources, with the first used for music.
    /// </summary>
    public static AudioSource[] source;

    void Start()
    {
        // Keeps this object, and the sources referenced by the static fields, alive when scenes
        // change.
        DontDestroyOnLoad(this);

        source = gameObject.GetComponents<AudioSource>();

        rltBGM = Resources.Load<AudioClip>("Audio/RltBGM");
        menuBGM = Resources.Load<AudioClip>("Audio/MenuBGM");
        godBGM = Resources.Load<AudioClip>("Audio/GodBGM");

        shotSound[0] = Resources.Load<AudioClip>("Audio/RltShot");
        shotSound[1] = Resources.Load<AudioClip>("Audio/Effect/Hanabi");
        shotSound[2] = Resources.Load<AudioClip>("Audio/Effect/Light");
        shotSound[3] = Resources.Load<AudioClip>("Audio/Effect/Fire");
        shotSound[4] = Resources.Load<AudioClip>("Audio/Effect/Explosion");
        shotSound[5] = Resources.Load<AudioClip>("Audio/Effect/God");

        coinSound[0] = Resources.Load<AudioClip>("Audio/Coin");
        coinSound[1] = Resources.Load<AudioClip>("Audio/Effect/Coll");

        failSound = Resources.Load<AudioClip>("Audio/RltFail");
        backSound = Resources.Load<AudioClip>("Audio/Back");
        menuSound = Resources.Load<AudioClip>("Audio/Menu");
        setSound = Resources.Load<AudioClip>("Audio/Set");
        stageSound = Resources.Load<AudioClip>("Audio/Stage");
        godSound = Resources.Load<AudioClip>("Audio/Freeze");
        sccsSound = Resources.Load<AudioClip>("Audio/Sccs");
    }

    //--------------------------------------------
    //ＢＧＭ スタート
    public static void RltBGM_Start()
    {
        // Switching the clip on the single music source replaces any track that is already
        // playing.
        source[0].clip = rltBGM;
        source[0].volume = 0.8f;
        source[0].Play();
    }
    public static void MenuBGM_Start()
    {
        source[0].clip = menuBGM;
        source[0].volume = 0.8f;
        source[0].Play();
    }
    public static void GodBGM_Start()
    {
        source[0].clip = godBGM;
        source[0].volume = 0.8f;
        source[0].Play();
    }

    //ＢＧＭ ボリューム設定
    public static void BGM_Volume(float vol)
    {
        source[0].volume = vol;
    }
    //ＢＧＭ ストップ
    public static void BGM_Stop()
    {
        source[0].Stop();
    }

    //--------------------------------------------
    //ＳＥ スタート

    //ＳＥ ルーレット起動
    public static void Shot_Start(int no)
    {
        // Index 0 is the normal start sound. Indexes 1 to 5 match the start effect numbers chosen
        // in RouletteScript.StartEffect.
        source[1].PlayOneShot(shotSound[no]);
    }
    //ＳＥ コイン配布
    public static void Coin_Start(int no)
    {
        // Index 0 plays the coin sound, and index 1 plays the collection coin sound.
        source[1].PlayOneShot(coinSound[no]);       //0ならコイン配布、1ならコイン収集
    }
    //ＳＥ 当たり外れ
    public static void Fail_Start()
    {
        source[1].PlayOneShot(failSound);
    }

    //ＳＥ バックアップ戻る
    public static void Back_Start()
    {
        source[1].PlayOneShot(backSound);
    }
    //ＳＥ メニュー処理
    public static void Menu_Start()
    {
        source[1].PlayOneShot(menuSound);
    }
    //ＳＥ 数値変更
    public static void Set_Start()
    {
        source[1].PlayOneShot(setSound);
    }
    //ＳＥ ステージ開始
    public static void Stage_Start()
    {
        source[1].PlayOneShot(stageSound);
    }
    //ＳＥ 神の花SE
    public static void God_Start()
    {
        source[1].PlayOneShot(godSound);
    }
    //ＳＥ スキルゲット
    public static void Sccs_Start()
    {
        source[1].PlayOneShot(sccsSound);
    }
}
