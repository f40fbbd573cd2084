/*
 * Runs a 60 fps DxLib game from static state: Main sets up the window, GAMELoad loads images,
 * sounds and four CSV tables and fills the object pools, and a title loop leads either to the key
 * config screen or to a game loop of ActInit and ActMain. Every screen runs the same frame: spin
 * until the next 1/60 s tick, count FPS, work out newly pressed bits from the joypad state,
 * update, draw, then play queued sound effects. During a game Act_Frame dispatches on iゲーム状態 among
 * event text, play, pause, game clear and game over. Events start only through EventReady, which
 * rebuilds the script and switches the state. Player bullets, enemies, explosions and pop-ups live
 * in fixed arrays with use counts that must equal their number of valid slots, because every loop
 * over those arrays stops once it has seen that many.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using DxLibDLL;


namespace tanabata
{
    partial class GAME
    {

/*****************
 * 定数・構造体
 *****************/
        public const int    Iウインドウ幅 = 800;
        /// <summary>
        /// The window is 800x600. The play area is its left 600 pixels (I画面幅), and the right frame
        /// starts at x 600 (I枠ベースＸ), where DrawActScreen draws the scores, clock and gauges.
        /// </summary>
        public const int    Iウインドウ高 = 600;

        public const int    I枠ベースＸ = 600;
        public const int    I枠ベースＹ = 0;

        public const int    IマップベースＸ = 0;
        public const int    IマップベースＹ = 0;

        public const int    I画面幅 = 600;
        public const int    I画面高 = 600;

        /// <summary>
        /// Top-left of the event text window; DrawActScreen places the text, face, pause, result
        /// and game over windows relative to it.
        /// </summary>
        public const int	I窓ベースＸ = 25;
        public const int	I窓ベースＹ = 250;

        public const int    IＰ移動Ｙ下限 = 180;
        public const int    IＰ移動Ｙ上限 = 480;

        public const int    IＰＣサイズ = 64;
        public const int    IＰＣＨサイズ = 32;
        public const int    IＰ実サイズＸ = 16;
        public const int    IＰ実サイズＹ = 40;
        public const int    IＰ実ＨサイズＸ = 8;
        public const int    IＰ実ＨサイズＹ = 20;
        public const int    IＰ実半径 = 16;

        public const int    IＰ反ＨサイズＸ = 30;
        public const int    IＰ反ＨサイズＹ = 35;

        /// <summary>
        /// Bullet type indices 0 to 3 index pbtＰ弾タイプ, iＰ弾フラグ, iＰ弾カウンタ, iＰ弾使用数 and iＰ弾ＧＨ, so they
        /// must stay below IＰ弾タイプ最大数.
        /// </summary>
        public const int    IＰ弾タイプ最大数 = 4;
        public const int    IＰ弾＿ショット = 0;
        public const int    IＰ弾＿レーザー = 1;
        public const int    IＰ弾＿雨 = 2;
        public const int    IＰ弾＿雷 = 3;
        public const int    IＰ弾最大数 = 300;

        public const int    IＰリフレクＥＮ = 300;
        public const int    IＰ最大リフレクカウンタ = 60;
        public const int    IＰ最大ＨＰ = 100;
        public const int    IＰ最大ＥＮ = 1000;
        /// <summary>
        /// P_Act passes this amount to EnergyCharge on every play frame.
        /// </summary>
        const int           IＰＥＮ増加量 = 2;
        public const int    IＰ最大無敵カウンタ = 60;

        public const double DＰ移動速度 = 5.0;


        public const int    IＣＣサイズ = 64;
        public const int    IＣＣＨサイズ = 32;
        public const int    IＣ実サイズＸ = 16;
        public const int    IＣ実サイズＹ = 40;
        public const int    IＣ実ＨサイズＸ = 8;
        public const int    IＣ実ＨサイズＹ = 20;
        public const int    IＣ実半径 = 1;

        public const double DＣ移動速度 = 0.05;

        /// <summary>
        /// Sizes chキャラ; GAMELoad, Hit_Enemy and DrawActScreen loop over it, while ActInit and C_Act
        /// address slots 0 and 1 directly.
        /// </summary>
        const int           IＣ最大数 = 2;
        public const int    IＣ最大ＨＰ = 100;
        public const int    IＣ最大無敵カウンタ = 180;

        /// <summary>
        /// Bounds etＥタイプ; E_Appearance only ever picks types 4 to 9.
        /// </summary>
        public const int    IＥタイプ最大数 = 17;

        public const int    IＥ移動タイプ最大数 = 14;
        public const int    IＥ移動保持最大数 = 3;

        /// <summary>
        /// Pool sizes are fixed; the Add methods search for the first invalid slot and give up
        /// silently when none is left.
        /// </summary>
        const int           IＥ最大数 = 1000;

        public const int    IＥ最大無敵カウンタ = 10;

        const int           IＥ弾幕タイプ最大数 = 9;
        public const int    IＥ弾幕保持最大数 = 3;


        /// <summary>
        /// ExposionAdd claims I爆発単位数 slots per call, so one blast uses up to 30 of the 1000
        /// explosion slots.
        /// </summary>
        const int           I爆発種類 = 3;
        const int           I爆発単位数 = 30;
        const int           I爆発最大数 = 1000;
        public static int[] I爆発最大カウンタ = new int[] { 45, 45, 45 };
        public static int[] IＥＸＨサイズＸ = new int[] { 4, 4, 4 };
        public static int[] IＥＸＨサイズＹ = new int[] { 4, 4, 4 };

        const int           Iポップ最大数 = 50;
        public static int   Iポップ最大カウンタ = 30;

        public const int    I消去余裕幅 = 50;

        /// <summary>
        /// WaterLevelUp starts an ending event once i水位 goes past this, that is on reaching 101.
        /// </summary>
        const int           Iオーバー水位 = 100;

        /// <summary>
        /// Digit counts passed to NumDraw; shorter values are padded on the left with zeros.
        /// </summary>
        const int           Iスコア桁数 = 10;
        const int           I撃破桁数 = 6;
        const int           Iリフレクト桁数 = 6;

        /// <summary>
        /// I最大表示時間カウンタ frames make one displayed minute, so one displayed hour is 8*60 = 480 frames
        /// and Check_Clock's 24:00 limit comes after 24*480 = 11520 play frames, 192 seconds at 60
        /// fps.
        /// </summary>
        const int           I表示時間桁数 = 2;
        const int           I表示分桁数 = 2;
        const int           I最大表示時間カウンタ = 8;

        const int           I分桁数 = 2;
        const int           I秒桁数 = 2;
        const int           I秒以下桁数 = 2;
        /// <summary>
        /// I最大時間カウンタ frames make one i時間秒 step.
        /// </summary>
        const int           I最大時間カウンタ = 60;
         
        /// <summary>
        /// Frames the game over and game clear states wait before Act_Frame accepts menu or decide
        /// input.
        /// </summary>
        const int           I最大オーバーカウンタ = 60;
        const int           I最大クリアカウンタ = 120;

        /// <summary>
        /// The event text area is 5 rows of at most 25 characters; Event_Act wraps at the width and
        /// Kaigyou scrolls when a new row would pass the last.
        /// </summary>
        const int           Iテキストバッファ幅 = 25;
        const int           Iテキストバッファ高 = 5;
        /// <summary>
        /// Event_Act takes one script step every I文字表示時間 frames, and DrawActScreen flips the ▼ wait
        /// mark every I点滅時間+1 frames.
        /// </summary>
        const int           I文字表示時間 = 3;
        const int           I点滅時間 = 10;
        const int           Iフォントサイズ = 16;

        /// <summary>
        /// Each digit in number.png is a 10x15 cell, digit n starting at x = n*10.
        /// </summary>
        const int           I数値画像幅 = 10;
        const int           I数値画像高 = 15;

        public const int    IＢＧＭＳＨ最大数 = 2;
        public const int    IＢＧＭ＿ＢＧＭ１ = 0;
        public const int    IＢＧＭ＿ＢＧＭ２ = 1;

        public const int    IＳＥＳＨ最大数 = 10;
        public const int    IＳＥ＿セレクト = 0;
        public const int    IＳＥ＿決定 = 1;
        public const int    IＳＥ＿爆発 = 6;
        public const int    IＳＥ＿Ｐダメージ = 7;
        public const int    IＳＥ＿Ｃダメージ = 8;
        public const int    IＳＥ＿Ｅダメージ = 9;
        /// <summary>
        /// One sound id per player bullet type, taking the four ids between IＳＥ＿決定 and IＳＥ＿爆発.
        /// </summary>
        public static int[] IＳＥ＿Ｐ弾 = new int[] { 2, 3, 4, 5 };

        /// <summary>
        /// Indices into i汎用ＧＨ, filled by GAMELoad.
        /// </summary>
        public const int    IＧＨ汎＿タイトル = 0;
        public const int    IＧＨ汎＿汎用窓 = 1;
        public const int    IＧＨ汎＿枠右 = 2;
        public const int    IＧＨ汎＿結果窓 = 3;
        public const int    IＧＨ汎＿ＰＨＰバー = 4;
        public const int    IＧＨ汎＿ＰＥＮバー = 5;
        public const int    IＧＨ汎＿ＣＨＰバー = 6;
        public const int    IＧＨ汎＿ＰＲＥＦバー = 7;

        public const int    IＧＨ背＿背景 = 0;
        public const int    IＧＨ背＿水面 = 1;
        public const int    IＧＨ背＿水 = 2;
        public const int    IＧＨ背＿カササギ = 3;

        /// <summary>
        /// Face ids are also the number after "G" in event scripts: EventInit writes "G"+id,
        /// Event_Act parses it into iイベントＣタイプ, and DrawActScreen uses that to index iＰ表情ＧＨ.
        /// </summary>
        public const int    IＧＨ表情＿笑顔 = 0;
        public const int    IＧＨ表情＿得意 = 1;
        public const int    IＧＨ表情＿動揺 = 2;
        public const int    IＧＨ表情＿泣顔 = 3;

        /// <summary>
        /// Event numbers are only compared: EventInit picks a script by them and Event_Act routes 0
        /// and 10 back to play, 80 and 81 to game clear, and any other value to game over.
        /// </summary>
        public const int    Iイベント＿スタート = 0;
        public const int    Iイベント＿逢瀬 = 10;
        public const int    Iイベント＿ゲームクリア = 80;
        public const int    Iイベント＿ゲームクリア２ = 81;
        public const int    Iイベント＿音の精ＨＰ０ = 90;
        public const int    Iイベント＿彦星ＨＰ０ = 91;
        public const int    Iイベント＿織姫ＨＰ０ = 92;
        public const int    Iイベント＿川氾濫 = 93;
        public const int    Iイベント＿７日終了 = 94;

        /// <summary>
        /// Values of iゲーム状態 dispatched by Act_Frame and DrawActScreen.
        /// </summary>
        const int           I状態＿イベント = 1;
        const int           I状態＿プレイ = 2;
        const int           I状態＿ポーズ = 3;
        const int           I状態＿ゲームクリア = 4;
        const int           I状態＿ゲームオーバー = 9;

        /// <summary>
        /// Indices into kcキーコンフィグ.iキー, whose entries are bit masks tested with &amp; against i入力
        /// and iエッジ入力.
        /// </summary>
        const int           Iキー＿決定 = 0;
        const int           Iキー＿キャンセル = 1;
        const int           Iキー＿ショット = 2;
        const int           Iキー＿レーザー = 3;
        const int           Iキー＿リフレクト = 4;
        const int           Iキー＿ポーズ = 5;

        const int           I入力時間 = 10;

        /// <summary>
        /// 1000/60 ≈ 16.67 ms. The frame loops spin until GetNowCount has moved at least that far,
        /// and since it counts whole milliseconds each frame lasts at least 17 ms.
        /// </summary>
        const double        D１フレーム時間 = ( 1.0d / 60 ) * 1000;

        /// <summary>
        /// Paths are relative to the working directory. DxLib loads can also come from a .dat
        /// archive named after the folder because Main turns archive use on; the CSV readers use
        /// FileStream, so data\ must exist as a real folder.
        /// </summary>
        public const string S画像フォルダ = @"graphic\";
        public const string S音フォルダ = @"sound\";
        public const string Sデータフォルダ = @"data\";


        /// <summary>
        /// One row of PBulletType.csv, filled in column order by ReadPBulletTypeData. Play_Act uses
        /// i最大カウンタ as the held-key refire interval, and Hit_Enemy uses i攻撃力 as damage.
        /// </summary>
        public struct P_BULLET_TYPE {
            public string	s名称;
            public int		iＧＨ番号;
            public int		i最大数;
            public int		i最大カウンタ;
            public int		iＨサイズＸ;
            public int		iＨサイズＹ;
            public int		i実ＨサイズＸ;
            public int		i実ＨサイズＹ;
            public int      i実半径;
            public double	d速度;
            public int		i攻撃力;
            public int		i耐久力;
            public int		iエネルギー;
        }

        /// <summary>
        /// One row of EType.csv. Each of the four arrays holds 3 entries read as type/cycle pairs.
        /// Hit_Enemy uses i実ＨサイズＸ/Ｙ for bullet hits and i攻撃力 for contact damage, and E_Appearance
        /// uses iＨサイズＸ to start right-side enemies past the play area's edge.
        /// </summary>
        public struct E_TYPE {
            public int		iＧＨ番号;
            public int		iＨＰ;
            public int[]	i移動タイプ;
            public int[]	i移動サイクル;
            public int[]	i弾幕タイプ;
            public int[]	i弾幕サイクル;
            public int		i爆発タイプ;
            public int		iＨサイズＸ;
            public int		iＨサイズＹ;
            public int		i実ＨサイズＸ;
            public int		i実ＨサイズＹ;
            public int      i実半径;
            public int		i攻撃力;
            public int		iスコア;
            public string   s名称;
        }

        /// <summary>
        /// One row of EMoveType.csv, read by ReadEMoveTypeData.
        /// </summary>
        public struct E_MOVE_TYPE {
            public int		i最大カウンタ;
            public double   d速度;
        }

        /// <summary>
        /// One row of EShotType.csv, read by ReadEShotTypeData.
        /// </summary>
        public struct E_SHOT_TYPE {
            public int		i弾番号;
            public int		i最大カウンタ;
            public double   d速度;
            public int      i最低保持カウンタ;
        }

/*****************
 *  デバッグ設定
 *****************/
        public const bool   Bデバッグモード = false;        
        
/*****************
 *  グローバル変数
 *****************/
        public static KEYCONFIG     kcキーコンフィグ = new KEYCONFIG();
        /// <summary>
        /// Screens call seＳＥ.FlagOn when something happens and seＳＥ.Play once per frame after
        /// drawing; BGM is started and stopped by ActMain and EventReady.
        /// </summary>
        public static BGM           bgmＢＧＭ = new BGM();
        public static SE            seＳＥ = new SE();

/***** メディア読み込みデータ *****/
        private static int[]        i汎用ＧＨ = new int[10];
        /// <summary>
        /// Graphic handles set once by GAMELoad; the IＧＨ index constants select entries.
        /// </summary>
        private static int[]        i背景ＧＨ = new int[10];
        public static int[,]        iプレイヤーＧＨ = new int[4,2];
        private static int[]        iＰ表情ＧＨ = new int[4];
        public static int[,]        iＰ弾ＧＨ = new int[4,2];
        public static int[,]        iキャラＧＨ = new int[2,3];
        public static int[,]        i敵ＧＨ = new int[10,2];
        public static int[,]        i爆発ＧＨ = new int[3,2];

        /// <summary>
        /// i数字一括ＧＨ holds the whole number.png, and i数字ＧＨ holds the ten 10x15 sub-images
        /// DerivationGraph cuts from it; NumDraw draws only from i数字ＧＨ.
        /// </summary>
        private static int          i数字一括ＧＨ = 0;
        private static int[]        i数字ＧＨ = new int[10];

/***** プレイヤー *****/
        public static PLAYER        plプレイヤー = new PLAYER();
        /// <summary>
        /// Reset by ActInit and shown in the game clear window by DrawActScreen.
        /// </summary>
        public static int           iＰ撃破数 = 0;
        public static int           iＰリフレクト数 = 0;
        public static int           iＰ最大リフレクト数 = 0;

/***** プレイヤー弾タイプデータ *****/
        public static P_BULLET_TYPE[] pbtＰ弾タイプ = new P_BULLET_TYPE[IＰ弾タイプ最大数];

/***** プレイヤー弾使用状況 *****/
        private static PBULLET[]    pb弾 = new PBULLET[IＰ弾最大数];
        /// <summary>
        /// iＰ弾フラグ is DX.TRUE from a shot until iＰ弾カウンタ reaches the type's i最大カウンタ and blocks
        /// held-key refire. iＰ弾使用数 counts live bullets of each type and iＰ弾使用数計 counts all of them;
        /// both are kept by PBulletAdd and PBulletDelete.
        /// </summary>
        public static int[]         iＰ弾フラグ = new int[IＰ弾タイプ最大数];
        public static int[]         iＰ弾カウンタ = new int[IＰ弾タイプ最大数];
        public static int[]         iＰ弾使用数 = new int[IＰ弾タイプ最大数];
        private static int          iＰ弾使用数計 = 0;

/***** キャラ *****/
        public static CHARA[]       chキャラ = new CHARA[IＣ最大数];

/***** エネミー *****/
        private static int          iＥ出現単位 = 0;

/***** エネミータイプデータ *****/
        public static E_TYPE[]       etＥタイプ = new E_TYPE[IＥタイプ最大数];
        /// <summary>
        /// Filled by ReadEMoveTypeData and ReadEShotTypeData; rows the files do not supply stay
        /// zero.
        /// </summary>
        public static E_MOVE_TYPE[]  emtＥ移動タイプ = new E_MOVE_TYPE[IＥ移動タイプ最大数];
        public static E_SHOT_TYPE[]  estＥ弾幕タイプ = new E_SHOT_TYPE[IＥ弾幕タイプ最大数];

/***** エネミー使用状況 *****/
        public static ENEMY[]       en敵 = new ENEMY[IＥ最大数];
        /// <summary>
        /// i敵使用数 must equal the number of valid en敵 slots, because E_Act, Hit_Enemy,
        /// SerchECoordinate and DrawActScreen stop after that many. i敵ＩＤ grows by one per added
        /// enemy and restarts at 0 in ActInit.
        /// </summary>
        private static int          i敵使用数 = 0;
        private static int          i敵ＩＤ = 0;

/***** 爆発 *****/
        private static EXPLOSION[]  ex爆発 = new EXPLOSION[I爆発最大数];
        /// <summary>
        /// Same count rule as the enemies: Explode and DrawActScreen stop after i爆発使用数 valid slots.
        /// </summary>
        private static int          i爆発使用数 = 0;

/***** ポップ *****/
        private static POP[]        poポップ = new POP[Iポップ最大数];
        /// <summary>
        /// Same count rule for pop-ups: Popup and DrawActScreen stop after iポップ使用数 valid slots.
        /// </summary>
        private static int          iポップ使用数 = 0;

/***** その他 *****/
        public static int           i水位 = 0;
        /// <summary>
        /// i水位 is the water height in pixels drawn up from the bottom of the play area. b逢瀬フラグ is
        /// set once in C_Act and decides which ending the clock and the water start.
        /// </summary>
        public static bool          b逢瀬フラグ = false;
        public static int           iリフレクトボーナス = 0;
        
        /// <summary>
        /// Displayed clock: i表示時間 hours and i表示分 minutes, advanced by Play_Act through i表示時間カウンタ.
        /// </summary>
        private static int          i表示時間 = 0;
        private static int          i表示分 = 0;
        public static int           i表示時間カウンタ = 0;

/***** イベント *****/
        private static int          iイベント番号 = 0;
        private static bool         bイベント終了フラグ = false;

        /// <summary>
        /// as文章 holds the script lines built by EventInit and sテキストバッファ the visible rows. Event_Act
        /// reads the script at i参照行位置/i参照文字位置 and writes at i描画カーソルＸ/Ｙ.
        /// </summary>
        private static ArrayList    as文章 = new ArrayList();
        private static string[]     sテキストバッファ = new string[Iテキストバッファ高];
        private static int          iイベントキャラ = 0;
        private static int          iイベントＣタイプ = 0;

        /// <summary>
        /// bキーウェイトフラグ holds the script until the decide key is pressed and also turns on the
        /// blinking ▼ in DrawActScreen.
        /// </summary>
        private static bool         bキーウェイトフラグ = false;
        private static int          i文字表示カウンタ = 0;
        private static int          i点滅カウンタ = 0;
        private static bool         b点滅スイッチ = false;
        private static int          i描画カーソルＸ = 0;
        private static int          i描画カーソルＹ = 0;
        private static int          i参照行位置 = 0;
        private static int          i参照文字位置 = 0;

        private static int          iスコア = 0;
        /// <summary>
        /// Main zeroes iハイスコア once and ActInit resets only iスコア, so the high score carries across
        /// games within one run.
        /// </summary>
        private static int          iハイスコア = 0;

        private static int          i時間分 = 0;
        private static int          i時間秒 = 0;
        /// <summary>
        /// Elapsed play time. E_Appearance spaces spawns using i時間秒 and i時間カウンタ.
        /// </summary>
        public static int           i時間カウンタ = 0;

        private static int          iゲーム状態 = 0;
        /// <summary>
        /// Shared by all screens: i入力 is the last joypad state and iエッジ入力 the bits newly pressed
        /// this frame. The cursor is shared by the title, key config, pause and game over menus,
        /// and each sets i最大カーソル位置 before use.
        /// </summary>
        private static int          i入力 = 0;
        private static int          iエッジ入力 = 0;
        private static int          iオーバーカウンタ = 0;
        private static int          iクリアカウンタ = 0;
        private static int          iカーソル位置 = 0;
        private static int          i最大カーソル位置 = 0;

        /// <summary>
        /// iＦＰＳ holds the number of frames counted in the last full second; i現在時刻 is when the
        /// current frame started.
        /// </summary>
        private static int          iＦＰＳ = 0;
        private static int          iＦＰＳカウンタ = 0;
        private static int          iＦＰＳ計測時刻 = 0;
        private static int          i現在時刻 = 0;



/*****************
 * 　■　メイン
 *****************/
        static void Main( String[] args )
        {
            // bExitFlag carries an exit from the inner game loop out to the title loop so the
            // program ends.
            bool bExitFlag = false;
            int iType = 0;
            int  iResult = 0;

        /***** 他初期化 *****/
            DX.SetMainWindowText( "七夕 ＭＩＬＫＹ ＷＡＹ" );
            // Windowed 800x600 with 16-bit colour. Drawing goes to the back buffer and ScreenFlip
            // shows it. VSync waiting is off, so the busy-wait loops alone pace the frames.
            DX.ChangeWindowMode( 1 );
            DX.SetGraphMode( Iウインドウ幅, Iウインドウ高, 16 );
            if( DX.DxLib_Init() == -1 ) return;
            DX.SetDrawScreen( DX.DX_SCREEN_BACK );
            DX.SetWaitVSyncFlag( 0 );
            DX.ChangeFont( "ＭＳ ゴシック" );
            DX.SetFontSize( Iフォントサイズ );
            DX.SetUseDXArchiveFlag( DX.TRUE );
            DX.SetDXArchiveExtension( "dat" );
            // Both setup steps must succeed before any screen runs; on -1 DxLib is shut down
            // before returning.
            if( GAMELoad() == -1 ) {
                DX.DxLib_End();
                return;
            }
            if( KeyConfigInit() == -1 ) {
                DX.DxLib_End();
                return;
            }
            iハイスコア = 0;

        /***** ゲーム本編 *****/
            while( true ) {
            /***** タイトル *****/
                NowLoading();
                // NowLoading blocks for one second each time the title is entered.
                TitleInit();
                iType = TitleMain();
                // TitleMain returns the cursor: 0 starts a game, 1 opens key config, and 2 or -1
                // (window closed or Escape) end the program.
                if( iType == 0 ) {              //ゲームスタート

                } else if( iType == 1 ) {       //キーコンフィグ
                    NowLoading();
                    // KeyConfigMain returns -1 when saving failed or the window closed, which ends
                    // the program; otherwise control goes back to the title.
                    iResult = KeyConfigMain();
                    if( iResult == -1 ) {
                        bExitFlag = true;
                        break;
                    }
                    continue;
                } else {                        //ゲーム終了
                    break;
                }

            /***** 本編 *****/
                while( true ) {
                /***** セットアップ *****/
                    if( ActInit() == -1 ) {
                        bExitFlag = true;
                        break;
                    }

                /***** ゲームメイン *****/
                    iResult = ActMain();
                    if( iResult == -1 ) {
                        bExitFlag = true;
                        break;
                    } else if( iResult == 0 ) {             //リトライ
                        continue;
                    } else if( iResult == 1 ) {             //タイトルに戻る
                        break;
                    } else if( iResult == 2 ) {             //ゲームクリア
                        continue;
                    }

                }
                if( bExitFlag == true ) {
                    break;
                }

            }


        /***** 後処理 *****/
            DX.DxLib_End();
        }


/*********************************
 *    ■　元データ読み込み処理
 *********************************/
        private static int GAMELoad()
        {
        //--- メディア読み込み ---
            NowLoading();
        //  背景
            i汎用ＧＨ[IＧＨ汎＿タイトル] = DX.LoadGraph( S画像フォルダ+"title.png" );
            // A failed load is not checked here; DxLib's LoadGraph signals it through the returned
            // handle.
            i汎用ＧＨ[IＧＨ汎＿汎用窓] = DX.LoadGraph( S画像フォルダ+"window.png" );
            i汎用ＧＨ[IＧＨ汎＿枠右] = DX.LoadGraph( S画像フォルダ+"frame_right.png" );
            i汎用ＧＨ[IＧＨ汎＿結果窓] = DX.LoadGraph( S画像フォルダ+"result.png" );
            i汎用ＧＨ[IＧＨ汎＿ＰＨＰバー] = DX.LoadGraph(S画像フォルダ+"php_bar.png");
            i汎用ＧＨ[IＧＨ汎＿ＰＥＮバー] = DX.LoadGraph(S画像フォルダ+"penergy_bar.png");
            i汎用ＧＨ[IＧＨ汎＿ＣＨＰバー] = DX.LoadGraph(S画像フォルダ+"chp_bar.png");
            i汎用ＧＨ[IＧＨ汎＿ＰＲＥＦバー] = DX.LoadGraph(S画像フォルダ+"pref_bar.png");
            i背景ＧＨ[IＧＨ背＿背景] = DX.LoadGraph( S画像フォルダ+"back_space.jpg" );
            i背景ＧＨ[IＧＨ背＿水面] = DX.LoadGraph( S画像フォルダ+"water_surface.png" );
            i背景ＧＨ[IＧＨ背＿水] = DX.LoadGraph( S画像フォルダ+"water.png" );
            i背景ＧＨ[IＧＨ背＿カササギ] = DX.LoadGraph( S画像フォルダ+"kasasagi.png" );
            
        //  プレイヤー
            iプレイヤーＧＨ[0,0] = DX.LoadGraph(S画像フォルダ+"player11.png");
            iプレイヤーＧＨ[0,1] = DX.LoadGraph(S画像フォルダ+"player12.png");
            iプレイヤーＧＨ[1,0] = DX.LoadGraph(S画像フォルダ+"player21.png");
            iプレイヤーＧＨ[1,1] = DX.LoadGraph(S画像フォルダ+"player22.png");
            iプレイヤーＧＨ[2,0] = DX.LoadGraph(S画像フォルダ+"player31.png");
            iプレイヤーＧＨ[2,1] = DX.LoadGraph(S画像フォルダ+"player32.png");
            iプレイヤーＧＨ[3,0] = DX.LoadGraph(S画像フォルダ+"player41.png");
            iプレイヤーＧＨ[3,1] = DX.LoadGraph(S画像フォルダ+"player42.png");
            iＰ表情ＧＨ[IＧＨ表情＿笑顔] = DX.LoadGraph( S画像フォルダ+"pface_nikkori.png" );
            iＰ表情ＧＨ[IＧＨ表情＿得意] = DX.LoadGraph( S画像フォルダ+"pface_ehhen.png" );
            iＰ表情ＧＨ[IＧＨ表情＿動揺] = DX.LoadGraph( S画像フォルダ+"pface_awaawa.png" );
            iＰ表情ＧＨ[IＧＨ表情＿泣顔] = DX.LoadGraph( S画像フォルダ+"pface_shikushiku.png" );
            
        //  後援キャラ
            for( int i=0; i<IＣ最大数; i++ ){
                // Loads chara1.png and chara2.png for IＣ最大数 = 2.
                iキャラＧＨ[i,0] = DX.LoadGraph(S画像フォルダ+"chara"+(i + 1).ToString()+".png");
            }
            
        //  プレイヤー弾
            iＰ弾ＧＨ[0,0] = DX.LoadGraph(S画像フォルダ+"pbullet11.png");
            iＰ弾ＧＨ[0,1] = DX.LoadGraph(S画像フォルダ+"pbullet12.png");
            iＰ弾ＧＨ[1,0] = DX.LoadGraph(S画像フォルダ+"pbullet21.png");
            iＰ弾ＧＨ[1,1] = DX.LoadGraph(S画像フォルダ+"pbullet22.png");
            iＰ弾ＧＨ[2,0] = DX.LoadGraph(S画像フォルダ+"pbullet31.png");
            iＰ弾ＧＨ[2,1] = DX.LoadGraph(S画像フォルダ+"pbullet32.png");
            iＰ弾ＧＨ[3,0] = DX.LoadGraph(S画像フォルダ+"pbullet41.png");
            iＰ弾ＧＨ[3,1] = DX.LoadGraph(S画像フォルダ+"pbullet42.png");
            
        //  エネミー
            i敵ＧＨ[0,0] = DX.LoadGraph(S画像フォルダ+"enemy11.png");
            i敵ＧＨ[0,1] = DX.LoadGraph(S画像フォルダ+"enemy12.png");
            i敵ＧＨ[1,0] = DX.LoadGraph(S画像フォルダ+"enemy21.png");
            i敵ＧＨ[1,1] = DX.LoadGraph(S画像フォルダ+"enemy22.png");
            i敵ＧＨ[2,0] = DX.LoadGraph(S画像フォルダ+"enemy31.png");
            i敵ＧＨ[2,1] = DX.LoadGraph(S画像フォルダ+"enemy32.png");
            i敵ＧＨ[3,0] = DX.LoadGraph(S画像フォルダ+"enemy41.png");
            i敵ＧＨ[3,1] = DX.LoadGraph(S画像フォルダ+"enemy42.png");
            
        //  爆発
            i爆発ＧＨ[0,0] = DX.LoadGraph(S画像フォルダ+"EXPLOSION11.png");
            i爆発ＧＨ[0,1] = DX.LoadGraph(S画像フォルダ+"EXPLOSION12.png");
            i爆発ＧＨ[1,0] = DX.LoadGraph(S画像フォルダ+"EXPLOSION21.png");
            i爆発ＧＨ[1,1] = DX.LoadGraph(S画像フォルダ+"EXPLOSION22.png");
            i爆発ＧＨ[2,0] = DX.LoadGraph(S画像フォルダ+"EXPLOSION31.png");
            i爆発ＧＨ[2,1] = DX.LoadGraph(S画像フォルダ+"EXPLOSION32.png");
       
        //  数字画像（連結して、都度切り出し）
            i数字一括ＧＨ = DX.LoadGraph( S画像フォルダ+"number.png" );
            for( int i=0; i<10; i++ ) {
                // For example, digit 7 is the cell from x 70 to 79 in number.png.
                i数字ＧＨ[i] = DX.DerivationGraph( i*I数値画像幅, 0, I数値画像幅, I数値画像高, i数字一括ＧＨ );
            }

        //  音
            bgmＢＧＭ.Load();
            seＳＥ.Load();


        //--- データ読み込み ---
        //  プレイヤー弾タイプデータ
            if( ReadPBulletTypeData() == -1 ) {
                return -1;
            }

        //  エネミータイプデータ
            if( ReadETypeData() == -1 ) {
                return -1;
            }

        //  エネミー移動タイプデータ
            if( ReadEMoveTypeData() == -1 ) {
                return -1;
            }

        //  エネミー弾幕タイプデータ
            if( ReadEShotTypeData() == -1 ) {
                return -1;
            }


        //--- インスタンス生成 ---
        //  キャラ
            for( int i=0; i<IＣ最大数; i++ ) {
                chキャラ[i] = new CHARA();
            }

        //  弾
            for( int i=0; i<IＰ弾最大数; i++ ) {
                pb弾[i] = new PBULLET();
            }

        //  エネミー
            for( int i=0; i<IＥ最大数; i++ ) {
                en敵[i] = new ENEMY();
            }

        //  爆発
            for( int i=0; i<I爆発最大数; i++ ) {
                ex爆発[i] = new EXPLOSION();
            }

        //  ポップ
            for( int i=0; i<Iポップ最大数; i++ ) {
                poポップ[i] = new POP();
            }

            return 0;
        }

/*********************************
 *    ■　ＮＯＷ　Ｌｏａｄｉｎｇ
 *********************************/
        private static void NowLoading()
        {
            // Draws the text near the bottom-right corner, shows it, then blocks for 1000 ms.
            DX.ClearDrawScreen();
            DX.DrawString( 550, 580, "ＮＯＷ　ＬＯＡＤＩＮＧ．．．", DX.GetColor( 255,255,255 ) );
            DX.ScreenFlip();
            DX.WaitTimer( 1000 );
        }

/*********************************
 *    ■　タイトル
 *********************************/
    //--- 初期化処理   ---
        private static void TitleInit()
        {
        }
    //--- メイン処理   ---
        private static int TitleMain()
        {
            bool    bExitFlag = false;
            int     iResult = 0;

            // Cursor 0 to 2 matches the three items DrawTitleScreen draws.
            i最大カーソル位置 = 2;   //決定以外の選択項目数
            iカーソル位置 = 0;

            i現在時刻 = DX.GetNowCount();
            // The loop ends when ProcessMessage fails (window closed) or key code 1 (Escape) is
            // held, and TitleMain then returns -1.
            while( DX.ProcessMessage() == 0 && DX.CheckHitKey( 1 ) == 0 ) {
            //--- 帳尻合わせ処理 ---
                while( DX.GetNowCount() - i現在時刻 < D１フレーム時間 )
                    continue;
                // Each frame starts from when the wait ended, not from when it was due, so a late
                // frame moves every later one back.
                i現在時刻 = DX.GetNowCount();

            //--- ＦＰＳを計測 ---
                if( i現在時刻 - iＦＰＳ計測時刻 >= 1000 ) {
                    iＦＰＳ = iＦＰＳカウンタ;
                    iＦＰＳカウンタ = 0;
                    iＦＰＳ計測時刻 = i現在時刻;
                }


            //--- キー入力取得、カーソル制御 ---
                int i今回入力 = DX.GetJoypadInputState( DX.DX_INPUT_KEY_PAD1 );
                // Newly pressed bits: if the last state was 0b0100 and now is 0b0110, the edge is
                // 0b0010, so a held key acts only on its first frame.
                iエッジ入力 = i今回入力 & ~i入力;
                i入力 = i今回入力;
                // The cursor wraps: with a maximum of 2, down from 2 goes to 0 and up from 0 goes
                // to 2.
                if( (iエッジ入力 & DX.PAD_INPUT_DOWN) != 0 ) {
                    iカーソル位置++;
                    if( iカーソル位置 > i最大カーソル位置 ) {
                        iカーソル位置 = 0;
                    }
                    seＳＥ.FlagOn( IＳＥ＿セレクト );
                }
                if( (iエッジ入力 & DX.PAD_INPUT_UP) != 0 ) {
                    iカーソル位置--;
                    if( iカーソル位置 < 0 ) {
                        iカーソル位置 = i最大カーソル位置;
                    }
                    seＳＥ.FlagOn( IＳＥ＿セレクト );
                }
                // The arrows are fixed DxLib pad bits, while the decide key comes from the key
                // config.
                if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0 ) {
                    seＳＥ.FlagOn( IＳＥ＿決定 );
                    iResult = iカーソル位置;
                    bExitFlag = true;
                }

            //--- 描画 ---
                DrawTitleScreen();
                seＳＥ.Play();
                iＦＰＳカウンタ++;

            //--- タイトル終了 ---
                if( bExitFlag == true ) {
                    return iResult;
                }
            }

            return -1;  //異常終了
        }

    //--- 描画処理     ---
        private static void DrawTitleScreen()
        {
            DX.ClearDrawScreen();
            DX.DrawGraph( 100, 20, i汎用ＧＨ[IＧＨ汎＿タイトル], DX.FALSE );
            DX.DrawString( 320, 430, "ゲームスタート", DX.GetColor( 255,255,255 ) );
            DX.DrawString( 320, 460, "キーコンフィグ", DX.GetColor( 255,255,255 ) );
            DX.DrawString( 320, 490, "終了", DX.GetColor( 255,255,255 ) );
            // Rows are 30 px apart from y 430, so cursor 2 puts ⇒ at y 490 beside 終了.
            DX.DrawString( 290, 430+30*iカーソル位置, "⇒", DX.GetColor( 255,255,255 ) );
            DX.ScreenFlip();
        }

/*********************************
 *     ■　キーコンフィグ
 *********************************/
    //--- 初期化処理   ---
        private static int KeyConfigInit()
        {
            // Passes through kcキーコンフィグ.init's failure as -1.
            if( kcキーコンフィグ.init() == -1 ) {
                return -1;
            }

            return 0;
        }

    //--- メイン処理   ---
        private static int KeyConfigMain()
        {
            bool    bExitFlag = false;
            int     iResult = 0;

            // With n valid keys, rows 0 to n-1 are keys, row n resets and row n+1 returns to the
            // title.
            i最大カーソル位置 = kcキーコンフィグ.GetValidKeyNum() + 1;   //有効キー数 + 初期化 + 戻る
            iカーソル位置 = 0;

            i現在時刻 = DX.GetNowCount();
            while( DX.ProcessMessage() == 0 && DX.CheckHitKey( 1 ) == 0 ) {
            //--- 帳尻合わせ処理 ---
                while( DX.GetNowCount() - i現在時刻 < D１フレーム時間 )
                    continue;
                i現在時刻 = DX.GetNowCount();

            //--- ＦＰＳを計測 ---
                if( i現在時刻 - iＦＰＳ計測時刻 >= 1000 ) {
                    iＦＰＳ = iＦＰＳカウンタ;
                    iＦＰＳカウンタ = 0;
                    iＦＰＳ計測時刻 = i現在時刻;
                }


            //--- キー入力取得、カーソル制御 ---
                int i今回入力 = DX.GetJoypadInputState( DX.DX_INPUT_KEY_PAD1 );
                iエッジ入力 = i今回入力 & ~i入力;
                i入力 = i今回入力;
                if( (iエッジ入力 & DX.PAD_INPUT_DOWN) != 0 ) {
                    iカーソル位置++;
                    if( iカーソル位置 > i最大カーソル位置 ) {
                        iカーソル位置 = 0;
                    }
                    seＳＥ.FlagOn( IＳＥ＿セレクト );
                }
                if( (iエッジ入力 & DX.PAD_INPUT_UP) != 0 ) {
                    iカーソル位置--;
                    if( iカーソル位置 < 0 ) {
                        iカーソル位置 = i最大カーソル位置;
                    }
                    seＳＥ.FlagOn( IＳＥ＿セレクト );
                }
                // On a key row, any newly pressed bits go to Set with the row index, and the sound
                // plays only when Set does not return -1. The cursor has already moved by this
                // point, so an up or down press is also handed to Set for the row it lands on.
                if( iカーソル位置 < kcキーコンフィグ.GetValidKeyNum() ) {
                    if( iエッジ入力 != 0 ) {
                        if( kcキーコンフィグ.Set( iカーソル位置, iエッジ入力 ) != -1  ) {
                            seＳＥ.FlagOn( IＳＥ＿決定 );
                        }
                    }
                } else {
                    // On the two last rows only the decide key acts.
                    if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0 ) {
                        seＳＥ.FlagOn( IＳＥ＿決定 );
                        if( iカーソル位置 == kcキーコンフィグ.GetValidKeyNum() ) {      //初期化
                            kcキーコンフィグ.Reset();
                        } else if( iカーソル位置 == kcキーコンフィグ.GetValidKeyNum()+1 ) {         //タイトルへ
                            // Saving happens only when leaving through 戻る. A failed save still
                            // leaves, but with -1, which ends the program in Main.
                            if( kcキーコンフィグ.SaveKeyConfigData() == -1 ) {
                                iResult = -1;   //異常終了
                            }
                            bExitFlag = true;
                        }
                    }
                }

            //--- 描画 ---
                DrawKeyConfigScreen();
                seＳＥ.Play();
                iＦＰＳカウンタ++;

            //--- キーコンフィグ終了 ---
                if( bExitFlag == true ) {
                    return iResult;
                }
            }

            return -1;  //異常終了
        }

    //--- 描画処理     ---
        private static void DrawKeyConfigScreen()
        {
            DX.ClearDrawScreen();
            DX.DrawString( 330, 100, "キーコンフィグ", DX.GetColor( 255,255,255 ) );
            // Key rows sit at y 170+30*i, with the button name at x 300 and GetButtonNo at x 500;
            // the two fixed rows and ⇒ use the same spacing, so the arrow lines up with the cursor
            // row.
            for( int i=0; i<kcキーコンフィグ.GetValidKeyNum(); i++ ) {
                DX.DrawString( 300, 170+30*i, kcキーコンフィグ.GetButtonName( i ), DX.GetColor( 255,255,255 ) );
                DX.DrawString( 500, 170+30*i, kcキーコンフィグ.GetButtonNo( i ).ToString(), DX.GetColor( 255,255,255 ) );
            }
            DX.DrawString( 300, 170+30*kcキーコンフィグ.GetValidKeyNum(), "初期状態に戻す", DX.GetColor( 255,255,255 ) );
            DX.DrawString( 300, 170+30*(kcキーコンフィグ.GetValidKeyNum()+1), "戻る", DX.GetColor( 255,255,255 ) );
            DX.DrawString( 270, 170+30*iカーソル位置, "⇒", DX.GetColor( 255,255,255 ) );
            DX.ScreenFlip();
        }

/*********************************
 *  ■　アクション　
 *********************************/
    //--- 初期化処理   ---
        private static int ActInit()
        {
        //--- 変数初期化 ---
            plプレイヤー.Init( I窓ベースＸ + 275, I窓ベースＹ + 80 );
            for( int i=0; i<IＰ弾タイプ最大数; i++ ) {
                iＰ弾フラグ[i] = 0;
                iＰ弾カウンタ[i] = 0;
                iＰ弾使用数[i] = 0;
            }
            iＰ弾使用数計 = 0;
            iＰ撃破数 = 0;
            iＰリフレクト数 = 0;
            iＰ最大リフレクト数 = 0;

            // Every slot is invalidated and its count zeroed together, so the
            // count-equals-valid-slots rule holds at the start of each game.
            for( int i=0; i<IＰ弾最大数; i++ ) {
                pb弾[i].SetValidFlag( DX.FALSE );
            }

            chキャラ[0].Init( 32, 510, 1, 0 );
            chキャラ[1].Init( 568, 510, -1, 1 );

            // This sets the spawn interval to 480 frames. It must be nonzero because
            // E_Appearance takes a modulo by it.
            iＥ出現単位 = 480;
            for( int i=0; i<IＥ最大数; i++ ) {
                en敵[i].SetValidFlag( DX.FALSE );
            }
            i敵使用数 = 0;
            i敵ＩＤ = 0;

            for( int i=0; i<I爆発最大数; i++ ) {
                ex爆発[i].SetValidFlag( DX.FALSE );
            }
            i爆発使用数 = 0;

            for( int i=0; i<Iポップ最大数; i++ ) {
                poポップ[i].SetValidFlag( DX.FALSE );
            }
            iポップ使用数 = 0;

            i水位 = 0;
            b逢瀬フラグ = false;
            iリフレクトボーナス = 0;
            i表示時間 = 00;
            i表示分 = 0;
            i表示時間カウンタ = 0;
            i時間分 = 0;
            i時間秒 = 0;
            i時間カウンタ = 0;

            // EventReady sets iゲーム状態 to the event state, so every game opens with the start script
            // before play.
            EventReady( Iイベント＿スタート );

            iスコア = 0;

            return 0;
        }

    //--- メイン処理   ---
        private static int ActMain()
        {
            int     iResult = -1;

            // BGM1 starts with each game; EventReady switches to BGM2 for ending events, and the
            // Stop below ends whichever is playing.
            bgmＢＧＭ.Play( IＢＧＭ＿ＢＧＭ１ );

            i現在時刻 = DX.GetNowCount();
            while( DX.ProcessMessage() == 0 && DX.CheckHitKey( 1 ) == 0 ) {
            //--- 帳尻合わせ処理 ---
                while( DX.GetNowCount() - i現在時刻 < D１フレーム時間 )
                    continue;
                i現在時刻 = DX.GetNowCount();

            //--- ＦＰＳを計測 ---
                if( i現在時刻 - iＦＰＳ計測時刻 >= 1000 ) {
                    iＦＰＳ = iＦＰＳカウンタ;
                    iＦＰＳカウンタ = 0;
                    iＦＰＳ計測時刻 = i現在時刻;
                }


            //--- キー入力取得 ---
                int i今回入力 = DX.GetJoypadInputState( DX.DX_INPUT_KEY_PAD1 );
                // Input is read once per frame here, and every Act_ method works from i入力 and
                // iエッジ入力.
                iエッジ入力 = i今回入力 & ~i入力;
                i入力 = i今回入力;

            //--- 状態別処理 ---
                iResult = Act_Frame();

            //--- 描画 ---
                DrawActScreen();
                seＳＥ.Play();
                iＦＰＳカウンタ++;

            //--- アクション終了 ---
                if( iResult != -1 ) {
                    break;
                }
            }

            // A closed window or Escape leaves iResult at -1 (abnormal end).
            bgmＢＧＭ.Stop();
            return iResult;
        }

    //--- 状態別処理   ---
        // One frame of the state in iゲーム状態. It returns -1 while the game goes on, else what
        // ActMain returns: 0 retry, 1 back to the title, 2 after a game clear.
        private static int Act_Frame()
        {
            int     iResult = -1;

            if( iゲーム状態 == I状態＿イベント ) {
                Event_Act();
            } else if( iゲーム状態 == I状態＿プレイ ) {
                Play_Act();
            } else if( iゲーム状態 == I状態＿ポーズ ) {
                // Menu_Act's 0 (ゲームに戻る) resumes play and is turned back into -1; its 1 passes out
                // to ActMain as back to the title.
                iResult = Menu_Act();           //ゲームに戻る、タイトルに戻る
                if( iResult == 0 ) {
                    iゲーム状態 = I状態＿プレイ;
                    iResult = -1;
                }
            } else if( iゲーム状態 == I状態＿ゲームクリア ) {
                // The first 120 frames ignore input, matching DrawActScreen, which shows the
                // press-decide prompt only after the counter is full; the decide key then returns
                // 2.
                if( iクリアカウンタ < I最大クリアカウンタ ) {
                    iクリアカウンタ++;
                } else if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0 ) {
                    seＳＥ.FlagOn( IＳＥ＿決定 );
                    iResult = 2;
                }
            } else if( iゲーム状態 == I状態＿ゲームオーバー ) {
                // The menu reads no input for 60 frames; after that Menu_Act's 0 and 1 pass
                // straight out as retry and back to title.
                if( iオーバーカウンタ < I最大オーバーカウンタ ) {
                    iオーバーカウンタ++;
                } else {
                    iResult = Menu_Act();       //リトライ、タイトルに戻る
                }
            }

            return iResult;
        }

    //--- イベント進行     ---
        private static void Event_Act()
        {
            // The ▼ wait ends on a newly pressed decide key.
            if( bキーウェイトフラグ == true ) {
                if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0 ) {
                    bキーウェイトフラグ = false;
                }
                return;
            }
            // Acts every third frame: the counter goes 1, 2, 3, acts at 3, then restarts from 0.
            i文字表示カウンタ++;
            if( i文字表示カウンタ < I文字表示時間 ) {
                return;
            }
            i文字表示カウンタ = 0;

            // One script character per step: G+n face, B wait, @ new line, C clear, E end, any
            // other character is shown.
            string s行 = (string)as文章[i参照行位置];
            // A "G" line is consumed whole in one step; "G2" sets iイベントＣタイプ to 2. Text lines
            // therefore must not begin with G.
            if( s行.StartsWith( "G" ) ) {
                iイベントＣタイプ = int.Parse( s行.Substring( 1 ) );
                i参照文字位置 = s行.Length;
            } else {
                // Inside text lines B, @, C and E are always commands, so they can never be shown
                // as characters.
                string s文字 = s行.Substring( i参照文字位置, 1 );
                i参照文字位置++;
                if( s文字 == "B" ) {
                    bキーウェイトフラグ = true;
                } else if( s文字 == "@" ) {
                    Kaigyou();
                } else if( s文字 == "C" ) {
                    for( int i=0; i<Iテキストバッファ高; i++ ) {
                        sテキストバッファ[i] = string.Empty;
                    }
                    i描画カーソルＸ = 0;
                    i描画カーソルＹ = 0;
                } else if( s文字 == "E" ) {
                    bイベント終了フラグ = true;
                } else {
                    // The wrap comes before the 26th character is written: with X at 25, Kaigyou
                    // moves to the next row first.
                    if( i描画カーソルＸ >= Iテキストバッファ幅 ) {
                        Kaigyou();
                    }
                    sテキストバッファ[i描画カーソルＹ] += s文字;
                    i描画カーソルＸ++;
                }
            }
            // Once a step reaches the line's end, reading moves to the next line. Every script
            // ends in E, so the state switch below happens on the step that reads it.
            if( i参照文字位置 >= s行.Length ) {
                i参照行位置++;
                i参照文字位置 = 0;
            }

            if( bイベント終了フラグ == true ) {
                if( iイベント番号 == Iイベント＿スタート || iイベント番号 == Iイベント＿逢瀬 ) {
                    iゲーム状態 = I状態＿プレイ;
                } else if( iイベント番号 == Iイベント＿ゲームクリア || iイベント番号 == Iイベント＿ゲームクリア２ ) {
                    iクリアカウンタ = 0;
                    iゲーム状態 = I状態＿ゲームクリア;
                } else {
                    // The game over menu has two items, リトライ and タイトルに戻る, hence a maximum cursor
                    // of 1.
                    iオーバーカウンタ = 0;
                    iカーソル位置 = 0;
                    i最大カーソル位置 = 1;
                    iゲーム状態 = I状態＿ゲームオーバー;
                }
            }
        }

    //--- プレイ進行     ---
        private static void Play_Act()
        {
            // The frame that enters pause does no movement and does not advance time.
            if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿ポーズ]) != 0 ) {
                iカーソル位置 = 0;
                i最大カーソル位置 = 1;
                iゲーム状態 = I状態＿ポーズ;
                return;
            }

            // A bullet type's held-key refire waits for its interval from the data file.
            for( int i=0; i<IＰ弾タイプ最大数; i++ ) {
                if( iＰ弾フラグ[i] == DX.TRUE ) {
                    iＰ弾カウンタ[i]++;
                    if( iＰ弾カウンタ[i] >= pbtＰ弾タイプ[i].i最大カウンタ ) {
                        iＰ弾フラグ[i] = DX.FALSE;
                    }
                }
            }

            // Order matters: enemies spawned by E_Appearance already move in E_Act this frame,
            // Hit_Enemy runs after all movement and so uses this frame's positions, and explosions
            // and pop-ups advance after hits.
            P_Act();
            PBullet_Move();
            C_Act();
            E_Appearance();
            E_Act();
            Hit_Enemy();
            Explode();
            Popup();

        //--- 時間 ---
            i時間カウンタ++;
            // Sixty frames make one i時間秒 and sixty seconds one i時間分.
            if( i時間カウンタ >= I最大時間カウンタ ) {
                i時間カウンタ = 0;
                i時間秒++;
                if( i時間秒 >= 60 ) {
                    i時間秒 = 0;
                    i時間分++;
                }
            }
            i表示時間カウンタ++;
            // Every 8 frames adds a displayed minute, and 60 of those add an hour.
            if( i表示時間カウンタ >= I最大表示時間カウンタ ) {
                i表示時間カウンタ = 0;
                i表示分++;
                if( i表示分 >= 60 ) {
                    i表示分 = 0;
                    i表示時間++;
                }
            }
            // Checked after the clock advances, so 24:00 starts its event on the frame it is
            // reached.
            Check_Clock();
        }

    //--- 二択メニュー     ---
        // Up and down move the cursor with wrapping as on the title. It returns the cursor on a
        // newly pressed decide key, else -1.
        private static int Menu_Act()
        {
            if( (iエッジ入力 & DX.PAD_INPUT_DOWN) != 0 ) {
                iカーソル位置++;
                if( iカーソル位置 > i最大カーソル位置 ) {
                    iカーソル位置 = 0;
                }
                seＳＥ.FlagOn( IＳＥ＿セレクト );
            }
            if( (iエッジ入力 & DX.PAD_INPUT_UP) != 0 ) {
                iカーソル位置--;
                if( iカーソル位置 < 0 ) {
                    iカーソル位置 = i最大カーソル位置;
                }
                seＳＥ.FlagOn( IＳＥ＿セレクト );
            }
            if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿決定]) != 0 ) {
                seＳＥ.FlagOn( IＳＥ＿決定 );
                return iカーソル位置;
            }
            return -1;
        }

    //--- イベント処理     ---
        private static void EventInit()
        {
            // Every script pointer is reset, so a new script starts at its first character with no
            // key wait, even if it replaces one that was still running.
            bイベント終了フラグ = false;

            bキーウェイトフラグ = false;
            i描画カーソルＸ = 0;
            i描画カーソルＹ = 0;
            i参照行位置 = 0;
            i参照文字位置 = 0;

            i文字表示カウンタ = 0;

            as文章.Clear();

        /***** 表示テキスト *****/
            if( iイベント番号 == Iイベント＿スタート ) {
                as文章.Add( "G"+IＧＨ表情＿笑顔 );
                as文章.Add( "今日は七夕ですねB" );
                as文章.Add( "@恋の音を求めて、彦星と織姫が逢う、ここ天の川にやってきましたB" );

                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "Cでも、なんだか天気が怪しいですねB" );
                as文章.Add( "@このままでは、星の雨が降って天の川が氾濫し、二人が逢えなくなってしまいます……B" );

                as文章.Add( "G"+IＧＨ表情＿得意 );
                as文章.Add( "C……ようし、私に任せて下さいB" );
                as文章.Add( "@二人の逢瀬の邪魔はさせません！！BE" );
            } else if( iイベント番号 == Iイベント＿逢瀬 ) {
                as文章.Add( "G"+IＧＨ表情＿笑顔 );
                as文章.Add( "やりました！！B" );
                as文章.Add( "@二人が逢う事ができましたB" );
                as文章.Add( "@素敵な恋の音が聞こえてきます♪B" );

                as文章.Add( "G"+IＧＨ表情＿得意 );
                as文章.Add( "Cなんだか私にも力がわいてきたみたいですB" );
                as文章.Add( "@二人の時間が少しでも長くなるように、まだまだ頑張りましょう！BE" );
            } else if( iイベント番号 == Iイベント＿ゲームクリア ) {
                as文章.Add( "G"+IＧＨ表情＿笑顔 );
                as文章.Add( "七月七日が終わってしまいましたね……B" );
                as文章.Add( "G"+IＧＨ表情＿泣顔 );
                as文章.Add( "@二人はまた一年間逢えないんですね……B" );
                as文章.Add( "@もし短冊に書かれた願い事が叶う事の代償だとしたら、悲しいですねB" );

                as文章.Add( "G"+IＧＨ表情＿笑顔 );
                as文章.Add( "Cいつか二人がずっと一緒にいられることを、私の願い事にして……B" );
                as文章.Add( "G"+IＧＨ表情＿得意 );
                as文章.Add( "Cそれでは、また新しい音を探しに行きましょう！！BE" );
            } else if( iイベント番号 == Iイベント＿ゲームクリア２ ) {
                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "うーん、ここまでですねB" );
                as文章.Add( "@できれば今日一日いっぱいは、二人の時間を過ごして欲しかったのですが……B" );
                
                as文章.Add( "G"+IＧＨ表情＿泣顔 );
                as文章.Add( "C二人はまた一年間逢えないんですね……B" );
                as文章.Add( "G"+IＧＨ表情＿笑顔 );
                as文章.Add( "C来年は、もっと長い時間を過ごせてもらえるように頑張りたいなB" );
                as文章.Add( "@それでは、また新しい音を探しに行きましょう！！BE" );
            } else if( iイベント番号 == Iイベント＿音の精ＨＰ０ ) {
                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "うわぁ、やられちゃいました……B" );
                as文章.Add( "@二人の力になれませんでした……BE" );
            } else if( iイベント番号 == Iイベント＿彦星ＨＰ０ ) {
                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "彦星さんの体力がもたないようです……B" );
                as文章.Add( "G"+IＧＨ表情＿泣顔 );
                as文章.Add( "C今年、二人が逢う事は、叶わないのかな……BE" );
            } else if( iイベント番号 == Iイベント＿織姫ＨＰ０ ) {
                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "織姫さんの体力がもたないようです……B" );
                as文章.Add( "G"+IＧＨ表情＿泣顔 );
                as文章.Add( "C今年、二人が逢う事は、叶わないのかな……BE" );
            } else if( iイベント番号 == Iイベント＿川氾濫 ) {
                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "うわあ、川が氾濫してしまいましたB" );
                as文章.Add( "G"+IＧＨ表情＿泣顔 );
                as文章.Add( "C今年、二人が逢う事は、叶わないのかな……BE" );
            } else if( iイベント番号 == Iイベント＿７日終了 ) {
                as文章.Add( "G"+IＧＨ表情＿動揺 );
                as文章.Add( "七夕が終わってしまいました……B" );
                as文章.Add( "G"+IＧＨ表情＿泣顔 );
                as文章.Add( "C今年、二人が逢う事は、叶いませんでしたね……BE" );
            }


            // The visible rows start empty, and iイベントキャラ 0 tells DrawActScreen to draw the face.
            for( int i=0; i<Iテキストバッファ高; i++ ) {
                sテキストバッファ[i] = string.Empty;
            }
            iイベントキャラ = 0;
            iイベントＣタイプ = 0;
        }

/***********************************
 *  ■　アクション
 ***********************************/
    //--- 時間制御     ---
        public static void Check_Clock()
        {
            // Runs every play frame. After the meeting, the end of the day is a game clear;
            // without it, it is the day-end game over.
            if( i表示時間 >= 24 ) {      //24:00で終了
                if( b逢瀬フラグ == true ) {
                    EventReady( Iイベント＿ゲームクリア );     //逢瀬済み
                } else {
                    EventReady( Iイベント＿７日終了 );          //７日経過
                }
            }
        }

    //--- 敵処理     ---
    //--- 当り判定
        public static void Hit_Enemy()
        {
            int iチェック数 = 0;
            int i使用数 = 0;
            int jチェック数 = 0;
            int j使用数 = 0;
            int i反射弾タイプ = 0;

            // iチェック数 is taken at entry, so an enemy deleted during the loop has already been
            // counted and the early exit still lands after the last live enemy.
            iチェック数 = i敵使用数;
            i使用数 = 0;
            for( int i=0; i<IＥ最大数; i++ ) {
                if( en敵[i].GetValidFlag() == DX.FALSE ) {
                    continue;
                }
                i使用数++;

            //--- プレイヤー弾 ---
                if( en敵[i].GetInvincibleFlag() == false ) {     //敵側無敵中は処理しない
                    jチェック数 = iＰ弾使用数計;
                    j使用数 = 0;
                    for( int j=0; j<IＰ弾最大数; j++ ) {
                        if( pb弾[j].GetValidFlag() == DX.FALSE ) {
                            continue;
                        }
                        j使用数++;

                        if( pb弾[j].HitCheck( en敵[i].GetX(), en敵[i].GetY(), etＥタイプ[en敵[i].GetMyType()].i実ＨサイズＸ, etＥタイプ[en敵[i].GetMyType()].i実ＨサイズＹ ) == true ) {
                            en敵[i].Damage( pbtＰ弾タイプ[pb弾[j].GetMyType()].i攻撃力, ref i敵使用数 );
                        }

                        if( jチェック数 == j使用数 ) {
                            break;
                        }
                    }
                }

            //--- プレイヤー ---
                if( plプレイヤー.GetReflect() == true
                 && en敵[i].HitCheck( plプレイヤー.GetX(), plプレイヤー.GetY(), IＰ反ＨサイズＸ, IＰ反ＨサイズＹ ) == true ) {
                    //敵をエネルギー弾と思って処理
                    if( en敵[i].GetMyType() <= 1 ) {
                        // Enemy types 0 and 1 come back as rain and every other type as thunder.
                        // The bullet starts at the enemy's position with its velocity reversed,
                        // and the enemy is deleted.
                        i反射弾タイプ = IＰ弾＿雨;      //反射した雨
                    } else {
                        i反射弾タイプ = IＰ弾＿雷;      //反射した雷
                    }
                    plプレイヤー.ReflectShot( en敵[i].GetX(), en敵[i].GetY(), i反射弾タイプ, -en敵[i].GetVX(), -en敵[i].GetVY() );
                    en敵[i].Delete( ref i敵使用数 );
                } else {
                    // Without a reflect, contact with the player's 8x20 box deals the enemy type's
                    // i攻撃力.
                    if( en敵[i].HitCheck( plプレイヤー.GetX(), plプレイヤー.GetY(), IＰ実ＨサイズＸ, IＰ実ＨサイズＹ ) == true ) {
                        plプレイヤー.Damage( etＥタイプ[en敵[i].GetMyType()].i攻撃力 );
                    }
                }

            //--- キャラ ---
                for( int j=0; j<IＣ最大数; j++ ) {
                    if( en敵[i].HitCheck( chキャラ[j].GetX(), chキャラ[j].GetY(), IＣ実ＨサイズＸ, IＣ実ＨサイズＹ ) == true ) {
                        chキャラ[j].Damage( etＥタイプ[en敵[i].GetMyType()].i攻撃力 );
                    }
                }

                if( iチェック数 == i使用数 ) {
                    break;
                }
            }
        }

    //--- プレイヤー制御       ---
        public static void P_Act()
        {
            int iSpdX = 0;
            int iSpdY = 0;

            // Opposite keys cancel: up and down held together give iSpdY 0. The moves use the held
            // state, not the edge.
            if( (i入力 & DX.PAD_INPUT_UP) != 0 ) {
                iSpdY--;
            }
            if( (i入力 & DX.PAD_INPUT_DOWN) != 0 ) {
                iSpdY++;
            }
            if( (i入力 & DX.PAD_INPUT_LEFT) != 0 ) {
                iSpdX--;
            }
            if( (i入力 & DX.PAD_INPUT_RIGHT) != 0 ) {
                iSpdX++;
            }
            // Move takes the Y step before the X step.
            plプレイヤー.Move( iSpdY, iSpdX );
    
            // A shot fires on the press edge, or while the key is held once the type's flag is
            // down. Play_Act lowers it when the type's refire interval has passed.
            if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿ショット]) != 0
             || (iＰ弾フラグ[IＰ弾＿ショット] == DX.FALSE && (i入力 & kcキーコンフィグ.iキー[Iキー＿ショット]) != 0) ) {
                plプレイヤー.Shot( IＰ弾＿ショット );
            }
            if( (iエッジ入力 & kcキーコンフィグ.iキー[Iキー＿レーザー]) != 0
             || (iＰ弾フラグ[IＰ弾＿レーザー] == DX.FALSE && (i入力 & kcキーコンフィグ.iキー[Iキー＿レーザー]) != 0) ) {
                plプレイヤー.Shot( IＰ弾＿レーザー );
            }
            // Reflect is called on every frame the key is held, not only on the press.
            if( (i入力 & kcキーコンフィグ.iキー[Iキー＿リフレクト]) != 0 ) {
                plプレイヤー.Reflect();
            }
            
            // Energy rises by IＰＥＮ増加量 (2) every play frame, including frames where the player
            // shoots.
            plプレイヤー.EnergyCharge( IＰＥＮ増加量 );
        }

    //--- プレイヤー弾制御     ---
        public static void PBullet_Move()
        {
            // Each slot's Move gets i使用数 by ref, and the loop stops once it equals the live total
            // taken at entry; with no bullets it stops after slot 0.
            int iチェック数 = iＰ弾使用数計;
            int i使用数 = 0;

            for( int i=0; i<IＰ弾最大数; i++ ) {
                pb弾[i].Move( ref i使用数 );
                if( iチェック数 == i使用数 ) {
                    break;
                }
            }
        }

    //--- キャラ制御     ---
        public static void C_Act()
        {
            int iSpd1 = 0;
            int iSpd2 = 0;

            // The two meet when their x positions are less than 32 px (half of IＣＣサイズ) apart. From
            // then on both speeds stay 0, so they stop where they are.
            if( b逢瀬フラグ == false && Math.Abs( chキャラ[0].GetX() - chキャラ[1].GetX() ) < IＣＣサイズ/2 ) {
                b逢瀬フラグ = true;
                EventReady( Iイベント＿逢瀬 );
                // The meeting bonus is 50 per minute left until 24:00. At display time
                // 20:30 it is ((24-20)*60-30)*50 = 10500.
                ScoreAdd( ((24-i表示時間)*60-i表示分)*50 );
            }
            if( b逢瀬フラグ == false ) {
                iSpd1 = 1;
                iSpd2 = -1;
            }

            chキャラ[0].Move( iSpd1 );
            chキャラ[1].Move( iSpd2 );
        }

    //--- 敵制御     ---
        public static void E_Act()
        {
            // Same early exit as PBullet_Move: Move gets both the running count and i敵使用数 by ref
            // and the loop stops once the running count reaches the entry total.
            int iチェック数 = i敵使用数;
            int i使用数 = 0;

            for( int i=0; i<IＥ最大数; i++ ) {
                // Each enemy moves and shoots using the player's position at the time of the call.
                en敵[i].Move( ref i使用数, ref i敵使用数, plプレイヤー.GetX(), plプレイヤー.GetY() );
                en敵[i].Shot( plプレイヤー.GetX(), plプレイヤー.GetY() );
                if( iチェック数 == i使用数 ) {
                    break;
                }
            }
        }

    //--- 敵出現           ---
        public static void E_Appearance()
        {
            int iType = 0;
            int iＳＸ = 0;
            int iＥＳＸ = 0;

            // The frame count within a minute, i時間秒*60+i時間カウンタ, runs from 0 to 3599, so spawns
            // land at 0, 480, …, 3360: eight per minute, and the very first play frame spawns at
            // once.
            if( (i時間秒*60+i時間カウンタ) % iＥ出現単位 == 0 ) {
                for( int i=0; i<2; i++ ) {
                    // DxLib's GetRand(n) returns 0 to n, so after the meeting and past hour 18 the
                    // types are 6 to 9, otherwise 4 to 9.
                    if( b逢瀬フラグ == true && i表示時間 > 18 ) {    //二人で時間過ごそうね
                        iType = 6 + DX.GetRand( 3 );
                    } else {
                        iType = 4 + DX.GetRand( 5 );
                    }
                    if( i == 0 ) {      //左から
                        iＳＸ = 0;
                        iＥＳＸ = 1;
                    } else {            //右から
                        // Each wave adds two enemies: one enters at x 0 moving right, the other at
                        // 600 plus its type's iＨサイズＸ moving left, at a y from 30 to 130.
                        iＳＸ = I画面幅 + etＥタイプ[iType].iＨサイズＸ;
                        iＥＳＸ = -1;
                    }
                    EnemyAdd( iＳＸ, 30+DX.GetRand( 100 ), iType, 0, 0, iＥＳＸ );
                }
            }
        }

    //--- 爆発制御     ---
        public static void Explode()
        {
            int iチェック数 = i爆発使用数;
            int i使用数 = 0;
            for( int i=0; i<I爆発最大数; i++ ) {
                ex爆発[i].Explode( ref i使用数, ref i爆発使用数 );
                if( iチェック数 == i使用数 ) {
                    break;
                }
            }
        }

    //--- ポップ制御     ---
        public static void Popup()
        {
            int iチェック数 = iポップ使用数;
            int i使用数 = 0;
            for( int i=0; i<Iポップ最大数; i++ ) {
                poポップ[i].Move( ref i使用数, ref iポップ使用数 );
                if( iチェック数 == i使用数 ) {
                    break;
                }
            }
        }


/*****************************
 *   ■　微処理
 *****************************/
    //--- プレイヤー弾追加         ---
        public static bool PBulletAdd( double wdＸ, double wdＹ, int wi選択弾タイプ, double wd速度Ｘ, double wd速度Ｙ )
        {
            int i空き = 0;
            bool bResult = false;

            // Linear search for the first free slot out of 300.
            for( i空き=0; i空き<IＰ弾最大数; i空き++ ) {
                if( pb弾[i空き].GetValidFlag() == DX.FALSE ) {
                    break;
                }
            }
            if( i空き < IＰ弾最大数 ) {
                // Setting the flag and zeroing the counter makes held-key refire wait the type's
                // full interval from this bullet. When the pool is full none of this happens and
                // false is returned.
                iＰ弾フラグ[wi選択弾タイプ] = DX.TRUE;
                iＰ弾カウンタ[wi選択弾タイプ] = 0;
                pb弾[i空き].Init( wdＸ, wdＹ, wi選択弾タイプ, wd速度Ｘ, wd速度Ｙ );
                iＰ弾使用数[wi選択弾タイプ]++;
                iＰ弾使用数計++;
                bResult = true;
            }

            return bResult;
        }

    //--- プレイヤー弾削除       ---
        public static void PBulletDelete( int iＰ選択弾タイプ )
        {
            // Only the counts change here; the early-exit loops need each call to match one slot
            // in pb弾 becoming invalid.
            iＰ弾使用数[iＰ選択弾タイプ]--;
            iＰ弾使用数計--;
        }

    //--- 敵追加               ---
        public static int EnemyAdd( int wiＸ, int wiＹ, int wiタイプ, int wiＭＸ, int wiＭＹ, int wi移動方向 )
        {
            int i空き = 0;

            // A target of (0, 0) means aim at the player; the coordinates are truncated to int.
            if( wiＭＸ == 0 && wiＭＹ == 0 ) {
                wiＭＸ = (int)plプレイヤー.GetX();
                wiＭＹ = (int)plプレイヤー.GetY();
            }

            for( i空き=0; i空き<IＥ最大数; i空き++ ) {
                if( en敵[i空き].GetValidFlag() == DX.FALSE ) {
                    break;
                }
            }
            if( i空き < IＥ最大数 ) {
                // A direction of 0 becomes 1.
                if( wi移動方向 == 0 ) {
                    wi移動方向 = 1;
                }
                en敵[i空き].Init( wiＸ, wiＹ, wiタイプ, i空き, i敵ＩＤ, wiＭＸ, wiＭＹ, wi移動方向 );
                i敵使用数++;
                i敵ＩＤ++;
            }

            // Returns the slot used, or IＥ最大数 (1000) when the pool was full and nothing was added.
            return i空き;
        }

    //--- 爆発追加             ---
        public static void ExposionAdd( double wdＸ, double wdＹ, int wiタイプ )
        {
            int i空き = 0;

            // Each of the 30 units searches again from slot 0. Once the pool is full the remaining
            // units are dropped, though the loop still runs all 30 searches.
            for( int i=0; i<I爆発単位数; i++ ) {
                for( i空き=0; i空き<I爆発最大数; i空き++ ) {
                    if( ex爆発[i空き].GetValidFlag() == DX.FALSE ) {
                        break;
                    }
                }
                if( i空き < I爆発最大数 ) {
                    ex爆発[i空き].Init( wdＸ, wdＹ, wiタイプ );
                    i爆発使用数++;
                }
            }
        }

    //--- ポップ追加           ---
        public static void PopAdd( int wiＸ, int wiＹ, string ws文字, int wi色 )
        {
            int i空き = 0;

            // Same first-free-slot search; a full pool drops the pop-up silently.
            for( i空き=0; i空き<Iポップ最大数; i空き++ ) {
                if( poポップ[i空き].GetValidFlag() == DX.FALSE ) {
                    break;
                }
            }
            if( i空き < Iポップ最大数 ) {
                poポップ[i空き].Init( wiＸ, wiＹ, ws文字, wi色 );
                iポップ使用数++;
            }
        }

    //--- 敵検索               ---
        public static bool SerchECoordinate( double wd基準Ｘ, double wd基準Ｙ, ref double wdＸ, ref double wdＹ )
        {
            int iチェック数 = i敵使用数;
            int i使用数 = 0;
            double d距離 = 0.0d;
            double dMax距離 = 0.0d;

            // Stops after i敵使用数 valid enemies, like the other pool loops.
            for( int i=0; i<IＥ最大数; i++ ) {
                if( en敵[i].GetValidFlag() == DX.FALSE ) {
                    continue;
                }
                i使用数++;
                // Squared distance is enough for comparing. The enemy with the largest distance
                // wins: from (0, 0), an enemy at (3, 4) (25) beats one at (1, 1) (2).
                d距離 = Math.Pow( (wd基準Ｘ - en敵[i].GetX()), 2.0d ) + Math.Pow( (wd基準Ｙ - en敵[i].GetY()), 2.0d );
                if( d距離 > dMax距離 ) {
                    dMax距離 = d距離;
                    wdＸ = en敵[i].GetX();
                    wdＹ = en敵[i].GetY();
                }
                if( iチェック数 == i使用数 ) {
                    break;
                }
            }

            // False when there are no enemies or all sit exactly on the reference point; wdＸ and
            // wdＹ are then left as the caller passed them.
            if( dMax距離 > 0.0d ) {
                return true;
            }

            return false;
        }

        public static double SerchEAngle( double wd基準Ｘ, double wd基準Ｙ )
        {
            double dＸ = 0.0d;
            double dＹ = 0.0d;

            if( SerchECoordinate( wd基準Ｘ, wd基準Ｙ, ref dＸ, ref dＹ ) == true ) {
                // Angle in radians from the reference point to the chosen enemy. With screen y
                // growing downward, the fallback -π/2 points straight up.
                return Math.Atan2( dＹ - wd基準Ｙ, dＸ - wd基準Ｘ );
            }

            return -Math.PI / 2;
        }

    //--- 水位上昇             ---
        public static void WaterLevelUp()
        {
            // Each call raises the water by one pixel of drawn height.
            i水位++;

            if( i水位 > Iオーバー水位 ) {
                if( b逢瀬フラグ == true ) {
                    EventReady( Iイベント＿ゲームクリア２ );   //逢瀬済み
                } else {
                    EventReady( Iイベント＿川氾濫 );           //川氾濫
                }
            }
        }

    //--- イベント準備         ---
        public static void EventReady( int wiイベント番号 )
        {
            // EventInit must run after iイベント番号 is set, since it picks the script by that number.
            iイベント番号 = wiイベント番号;
            EventInit();
            iゲーム状態 = I状態＿イベント;

            // Every ending event switches to BGM2; the start and meeting events keep the current
            // track.
            if( iイベント番号 == Iイベント＿音の精ＨＰ０
             || iイベント番号 == Iイベント＿彦星ＨＰ０
             || iイベント番号 == Iイベント＿織姫ＨＰ０ 
             || iイベント番号 == Iイベント＿川氾濫
             || iイベント番号 == Iイベント＿７日終了 
             || iイベント番号 == Iイベント＿ゲームクリア
             || iイベント番号 == Iイベント＿ゲームクリア２ ) {
                bgmＢＧＭ.Stop();
                bgmＢＧＭ.Play( IＢＧＭ＿ＢＧＭ２ );
            }
        }

    //--- スコア加算           ---
        public static void ScoreAdd( int i加算スコア )
        {
            iスコア += i加算スコア;
            if( iスコア >= Math.Pow( 10, Iスコア桁数 ) ) {
                iスコア = (int)Math.Pow( 10, Iスコア桁数 ) - 1;
            }
            // The high score follows the score upward as soon as the score passes it.
            if( iハイスコア < iスコア ) {
                iハイスコア = iスコア;
            }
        }

/*****************************
 *   ■　描画系
 *****************************/
    //--- 制御             ---
        //改行を行う
        private static void Kaigyou()
        {
            i描画カーソルＹ++;
            i描画カーソルＸ = 0;
            // Scrolling: writing past row 4 shifts rows 1 to 4 up to 0 to 3, empties row 4 and
            // leaves the cursor on row 4.
            if( i描画カーソルＹ >= Iテキストバッファ高 ) {
                for( int i=1; i<Iテキストバッファ高; i++ ) {
                    sテキストバッファ[i-1] = sテキストバッファ[i];
                }
                sテキストバッファ[Iテキストバッファ高-1] = string.Empty;
                i描画カーソルＹ--;
            }
        }

    //--- ゲーム画面       ---
        private static void DrawActScreen()
        {
            int iチェック数;

            DX.ClearDrawScreen();

        //--- 固定物描画 ---
            DX.DrawGraph( 0, 0, i背景ＧＨ[IＧＨ背＿背景], DX.FALSE );          //宇宙空間
            DX.DrawGraph( 0, I画面高 - I枠ベースＹ - 65, i背景ＧＨ[IＧＨ背＿カササギ], DX.TRUE );   //カササギ

        //--- 敵        ---
            iチェック数 = 0;
            // Each Draw gets iチェック数 by ref, and the loop stops once it equals the pool's use
            // count.
            for( int i=0; i<IＥ最大数; i++ ) {
                en敵[i].Draw( ref iチェック数 );
                if( i敵使用数 == iチェック数 ) break;
            }

        //--- 爆発        ---
            iチェック数 = 0;
            for( int i=0; i<I爆発最大数; i++ ) {
                ex爆発[i].Draw( ref iチェック数 );
                if( i爆発使用数 == iチェック数 ) break;
            }

        //--- プレイヤー制御       ---
            plプレイヤー.Draw();

        //--- キャラ制御     ---
            for( int i=0; i<IＣ最大数; i++ ) {
                chキャラ[i].Draw();
            }

        //--- ポップ        ---
            iチェック数 = 0;
            for( int i=0; i<Iポップ最大数; i++ ) {
                poポップ[i].Draw( ref iチェック数 );
                if( iポップ使用数 == iチェック数 ) break;
            }

        //--- プレイヤー弾 ---
            iチェック数 = 0;
            for( int i=0; i<IＰ弾最大数; i++ ) {
                pb弾[i].Draw( ref iチェック数 );
                if( iＰ弾使用数計 == iチェック数 ) break;
            }

        //--- 水位       ---
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA,127);
            DX.DrawGraph( 0, I画面高 - i水位 - 16, i背景ＧＨ[IＧＨ背＿水面], DX.TRUE );
            DX.DrawExtendGraph( 0, I画面高 - i水位, I画面幅, I画面高, i背景ＧＨ[IＧＨ背＿水], DX.TRUE );
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND,0);

        //--- 枠右       ---
            DX.DrawGraph( I枠ベースＸ, I枠ベースＹ, i汎用ＧＨ[IＧＨ汎＿枠右], DX.FALSE );
            NumDraw( iハイスコア, I枠ベースＸ+70, I枠ベースＹ+45, Iスコア桁数 );
            NumDraw( iスコア, I枠ベースＸ+70, I枠ベースＹ+95, Iスコア桁数 );
            NumDraw( i表示時間, I枠ベースＸ+110, I枠ベースＹ+190, I表示時間桁数 );
            NumDraw( i表示分, I枠ベースＸ+150, I枠ベースＹ+190, I表示分桁数 );
            // Gauges are 150 px at full: HP 50 of 100 gives 75 px, and energy uses IＰ最大ＥＮ (1000)
            // as its full value.
            DX.DrawRectGraph(I枠ベースＸ+25, I枠ベースＹ+250, 0, 0, 150*plプレイヤー.GetHP()/IＰ最大ＨＰ, 20, i汎用ＧＨ[IＧＨ汎＿ＰＨＰバー], DX.FALSE, DX.FALSE );
            DX.DrawRectGraph(I枠ベースＸ+25, I枠ベースＹ+300, 0, 0, 150*plプレイヤー.GetEN()/IＰ最大ＥＮ, 20, i汎用ＧＨ[IＧＨ汎＿ＰＥＮバー], DX.FALSE, DX.FALSE );
            if( plプレイヤー.GetReflect() == true ) {
                // The reflect gauge shrinks as GetRefCount rises: a count of 15 gives 150*45/60 =
                // 112 px.
                DX.DrawRectGraph(I枠ベースＸ+25, I枠ベースＹ+350, 0, 0, 150*(IＰ最大リフレクカウンタ-plプレイヤー.GetRefCount())/IＰ最大リフレクカウンタ, 20, i汎用ＧＨ[IＧＨ汎＿ＰＲＥＦバー], DX.FALSE, DX.FALSE );
            }
            
            DX.DrawRectGraph(I枠ベースＸ+25, I枠ベースＹ+420, 0, 0, 150*chキャラ[0].GetHP()/IＣ最大ＨＰ, 20, i汎用ＧＨ[IＧＨ汎＿ＣＨＰバー], DX.FALSE, DX.FALSE );
            DX.DrawRectGraph(I枠ベースＸ+25, I枠ベースＹ+470, 0, 0, 150*chキャラ[1].GetHP()/IＣ最大ＨＰ, 20, i汎用ＧＨ[IＧＨ汎＿ＣＨＰバー], DX.FALSE, DX.FALSE );

        //--- 窓制御  ---
            if( iゲーム状態 == I状態＿イベント ) {          //イベント画面
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA,196);
                DX.DrawGraph( I窓ベースＸ, I窓ベースＹ, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE );
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND,0);

                // The face is stretched to 64x64 at (30, 270) to (94, 334).
                if( iイベントキャラ == 0 ) {
                    DX.DrawExtendGraph( I窓ベースＸ+5, I枠ベースＹ+270, I窓ベースＸ+69, I枠ベースＹ+334, iＰ表情ＧＨ[iイベントＣタイプ], DX.TRUE );
                }
                for( int i=0; i<Iテキストバッファ高; i++ ) {
                    DX.DrawString( I窓ベースＸ+75, I窓ベースＹ+10+i*17, sテキストバッファ[i], DX.GetColor( 255,255,255 ) );
                }
                if( bキーウェイトフラグ == true ) {
                    // The blink timer only runs while the script waits: the counter goes past 10,
                    // the ▼ flips and the count starts again, so it flips every 11 frames.
                    if( i点滅カウンタ > I点滅時間 ) {
                        i点滅カウンタ = 0;
                        b点滅スイッチ = !b点滅スイッチ;
                    }
                    i点滅カウンタ++;
                    if( b点滅スイッチ == true ) {
                        // ▼ sits at the next character cell, 17 px per cell, matching the row
                        // spacing of the text above.
                        DX.DrawString( I窓ベースＸ+75+i描画カーソルＸ*17, I窓ベースＹ+10+i描画カーソルＹ*17, "▼", DX.GetColor( 255,255,255 ) );
                    }
                }
            } else if( iゲーム状態 == I状態＿ポーズ ) {     //ポーズ画面
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA,196);
                // The pause window is stretched to 200x100, with ⇒ at y 290 or 320 by cursor.
                DX.DrawExtendGraph( 200, I窓ベースＹ, 400, I窓ベースＹ+100, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE );
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND,0);

                DX.DrawString( I窓ベースＸ+225, I窓ベースＹ+10, "ＰＡＵＳＥ", DX.GetColor( 255,255,0 ) );
                DX.DrawString( I窓ベースＸ+225, I窓ベースＹ+40, "ゲームに戻る", DX.GetColor( 255,255,255 ) );
                DX.DrawString( I窓ベースＸ+225, I窓ベースＹ+70, "タイトルに戻る", DX.GetColor( 255,255,255 ) );
                DX.DrawString( I窓ベースＸ+195, I窓ベースＹ+40+30*iカーソル位置, "⇒", DX.GetColor( 255,255,255 ) );
            } else if( iゲーム状態 == I状態＿ゲームクリア ) {       //ゲームクリア
                DX.DrawGraph( IマップベースＸ+150, I窓ベースＹ-102, i汎用ＧＨ[IＧＨ汎＿結果窓], DX.FALSE );

                NumDraw( iＰ撃破数, IマップベースＸ+345, I窓ベースＹ-10, I撃破桁数 );
                NumDraw( iＰリフレクト数, IマップベースＸ+345, I窓ベースＹ+45, Iリフレクト桁数 );
                NumDraw( iＰ最大リフレクト数, IマップベースＸ+345, I窓ベースＹ+100, Iリフレクト桁数 );
                if( iクリアカウンタ >= I最大クリアカウンタ ) {
                    DX.DrawString( I窓ベースＸ+175, I窓ベースＹ+155, "決定キーを押して下さい", DX.GetColor( 255,255,255 ) );
                }
            } else if( iゲーム状態 == I状態＿ゲームオーバー ) {       //ゲームオーバー
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA,196);
                DX.DrawExtendGraph( I窓ベースＸ+165, I窓ベースＹ, I窓ベースＸ+385, I窓ベースＹ+100, i汎用ＧＨ[IＧＨ汎＿汎用窓], DX.TRUE );
                DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND,0);

                DX.DrawString( I窓ベースＸ+190, I窓ベースＹ+10, "ＧＡＭＥ　ＯＶＥＲ", DX.GetColor( 255,255,0 ) );
                // The menu text appears only once the 60-frame wait that Act_Frame also uses is
                // over.
                if( iオーバーカウンタ >= I最大オーバーカウンタ ) {
                    DX.DrawString( I窓ベースＸ+190, I窓ベースＹ+40, "     リトライ     ", DX.GetColor( 255,255,255 ) );
                    DX.DrawString( I窓ベースＸ+190, I窓ベースＹ+70, "     タイトルに戻る", DX.GetColor( 255,255,255 ) );
                    DX.DrawString( I窓ベースＸ+200, I窓ベースＹ+40+30*iカーソル位置, "⇒", DX.GetColor( 255,255,255 ) );
                }
            }

            DX.ScreenFlip();
        }

    //--- 数値描画         ---
        private static void NumDraw( int i数値, int iＸ, int iＹ, int i最大桁数 )
        {
            int i桁数計算用 = 0;
            int i表示数 = 0;
            int i位取り = 10;

            // Counts digits beyond the first: 345 passes 10 and 100 and stops at 1000, giving 2.
            while( i位取り <= i数値 ) {
                i桁数計算用++;
                i位取り *= 10;
            }
            for( int i=0; i<i最大桁数; i++ ) {
                // Digits are drawn right to left from the last cell, so 345 in 10 cells shows
                // 0000000345. Places beyond the count show 0, and 0 itself shows all zeros.
                if( i > i桁数計算用 ) {
                    i表示数 = 0;
                } else {
                    i表示数 = i数値 % 10;
                }
                DX.DrawGraph( iＸ+(i最大桁数-1-i)*I数値画像幅, iＹ, i数字ＧＨ[i表示数], DX.TRUE );
                i数値 /= 10;
            }
        }


/*********************************
 *    ■　ファイル読み込み
 *********************************/
    //--- プレイヤー弾タイプデータ
        private static int ReadPBulletTypeData()
        {
            string[] sData;
            int index = 0;

            // Rows the file does not supply stay zeroed.
            for( int i=0; i<IＰ弾タイプ最大数; i++ ) {
                pbtＰ弾タイプ[i].s名称 = string.Empty;
                pbtＰ弾タイプ[i].iＧＨ番号 = 0;
                pbtＰ弾タイプ[i].i最大数 = 0;
                pbtＰ弾タイプ[i].i最大カウンタ = 0;
                pbtＰ弾タイプ[i].iＨサイズＸ = 0;
                pbtＰ弾タイプ[i].iＨサイズＹ = 0;
                pbtＰ弾タイプ[i].i実ＨサイズＸ = 0;
                pbtＰ弾タイプ[i].i実ＨサイズＹ = 0;
                pbtＰ弾タイプ[i].i実半径 = 0;
                pbtＰ弾タイプ[i].d速度 = 0.0;
                pbtＰ弾タイプ[i].i攻撃力 = 0;
                pbtＰ弾タイプ[i].i耐久力 = 0;
                pbtＰ弾タイプ[i].iエネルギー = 0;
            }

            try {
                // Shift_JIS text, split on commas with no quote handling; fields are used as they
                // stand apart from the first-column checks.
                using( FileStream aStream = new FileStream( Sデータフォルダ+"PBulletType.csv", FileMode.Open, FileAccess.Read ) ) {
                using( StreamReader sr = new StreamReader( aStream, Encoding.GetEncoding( "Shift_JIS" ) ) ) {
                    while( sr.Peek() != -1 ) {
                        sData = sr.ReadLine().Split( ',' );
                        // The first line whose first field is empty, after removing quotes, ends
                        // the read; later lines are ignored.
                        if( sData[0].Replace( "\"", string.Empty ) == string.Empty ) break;
                        // Lines whose first field starts with # are skipped without using a row.
                        // The first column is only a label; data starts at column 1.
                        if( sData[0].Replace( "\"", string.Empty ).Substring(0,1) != "#" ) {
                            pbtＰ弾タイプ[index].s名称 = sData[1];
                            pbtＰ弾タイプ[index].iＧＨ番号 = int.Parse( sData[2] );
                            pbtＰ弾タイプ[index].i最大数 = int.Parse( sData[3] );
                            pbtＰ弾タイプ[index].i最大カウンタ = int.Parse( sData[4] );
                            pbtＰ弾タイプ[index].iＨサイズＸ = int.Parse( sData[5] );
                            pbtＰ弾タイプ[index].iＨサイズＹ = int.Parse( sData[6] );
                            pbtＰ弾タイプ[index].i実ＨサイズＸ = int.Parse( sData[7] );
                            pbtＰ弾タイプ[index].i実ＨサイズＹ = int.Parse( sData[8] );
                            pbtＰ弾タイプ[index].i実半径 = int.Parse( sData[9] );
                            pbtＰ弾タイプ[index].d速度 = double.Parse( sData[10] );
                            pbtＰ弾タイプ[index].i攻撃力 = int.Parse( sData[11] );
                            pbtＰ弾タイプ[index].i耐久力 = int.Parse( sData[12] );
                            pbtＰ弾タイプ[index].iエネルギー = int.Parse( sData[13] );
                            // More data rows than the array holds raise an exception, which the
                            // general catch below reports before returning -1.
                            index++;
                        }
                    }
            }   }   }   catch( FileNotFoundException )  {
                    MessageBox.Show( "プレイヤー弾タイプデータが存在しません", "エラー" ); return -1;
                }   catch( Exception e )    {
                    MessageBox.Show( "プレイヤー弾タイプデータ読み込み失敗\n"+e, "エラー" ); return -1;
                }

            return 0;
        }

    //--- エネミータイプデータ
        private static int ReadETypeData()
        {
            string[] sData;
            int index = 0;
            int iColumn = 0;

            // Each type gets fresh arrays of 3 move and 3 shot entries before the file fills them.
            for( int i=0; i<IＥタイプ最大数; i++ ) {
                etＥタイプ[i].iＧＨ番号 = 0;
                etＥタイプ[i].iＨＰ = 0;
                etＥタイプ[i].i移動タイプ = new int[IＥ移動保持最大数];
                etＥタイプ[i].i移動サイクル = new int[IＥ移動保持最大数];
                for( int j=0; j<IＥ移動保持最大数; j++ ) {
                    etＥタイプ[i].i移動タイプ[j] = 0;
                    etＥタイプ[i].i移動サイクル[j] = 0;
                }
                etＥタイプ[i].i弾幕タイプ = new int[IＥ弾幕保持最大数];
                etＥタイプ[i].i弾幕サイクル = new int[IＥ弾幕保持最大数];
                for( int j=0; j<IＥ弾幕保持最大数; j++ ) {
                    etＥタイプ[i].i弾幕タイプ[j] = 0;
                    etＥタイプ[i].i弾幕サイクル[j] = 0;
                }
                etＥタイプ[i].i爆発タイプ = 0;
                etＥタイプ[i].iＨサイズＸ = 0;
                etＥタイプ[i].iＨサイズＹ = 0;
                etＥタイプ[i].i実ＨサイズＸ = 0;
                etＥタイプ[i].i実ＨサイズＹ = 0;
                etＥタイプ[i].i実半径 = 0;
                etＥタイプ[i].i攻撃力 = 0;
                etＥタイプ[i].iスコア = 0;
                etＥタイプ[i].s名称 = string.Empty;
            }

            try {
                using( FileStream aStream = new FileStream( Sデータフォルダ+"EType.csv", FileMode.Open, FileAccess.Read ) ) {
                using( StreamReader sr = new StreamReader( aStream, Encoding.GetEncoding( "Shift_JIS" ) ) ) {
                    while( sr.Peek() != -1 ) {
                        sData = sr.ReadLine().Split( ',' );
                        if( sData[0].Replace( "\"", string.Empty ) == string.Empty ) break;
                        if( sData[0].Replace( "\"", string.Empty ).Substring(0,1) != "#" ) {
                            etＥタイプ[index].iＧＨ番号 = int.Parse( sData[1] );
                            etＥタイプ[index].iＨＰ = int.Parse( sData[2] );
                            // Columns 3 to 8 are three move type/cycle pairs and 9 to 14 three
                            // shot pairs, so iColumn is 15 after both loops.
                            iColumn = 3;
                            for( int i=0; i<IＥ移動保持最大数; i++ ) {
                                etＥタイプ[index].i移動タイプ[i] = int.Parse( sData[iColumn] );
                                etＥタイプ[index].i移動サイクル[i] = int.Parse( sData[iColumn+1] );
                                iColumn += 2;
                            }
                            for( int i=0; i<IＥ弾幕保持最大数; i++ ) {
                                etＥタイプ[index].i弾幕タイプ[i] = int.Parse( sData[iColumn] );
                                etＥタイプ[index].i弾幕サイクル[i] = int.Parse( sData[iColumn+1] );
                                iColumn += 2;
                            }
                            // Columns 15 to 23 follow: explosion type, two H sizes, two real H
                            // sizes, radius, attack, score and name, 24 columns in all.
                            etＥタイプ[index].i爆発タイプ = int.Parse( sData[iColumn] );
                            etＥタイプ[index].iＨサイズＸ = int.Parse( sData[iColumn+1] );
                            etＥタイプ[index].iＨサイズＹ = int.Parse( sData[iColumn+2] );
                            etＥタイプ[index].i実ＨサイズＸ = int.Parse( sData[iColumn+3] );
                            etＥタイプ[index].i実ＨサイズＹ = int.Parse( sData[iColumn+4] );
                            etＥタイプ[index].i実半径 = int.Parse( sData[iColumn+5] );
                            etＥタイプ[index].i攻撃力 = int.Parse( sData[iColumn+6] );
                            etＥタイプ[index].iスコア = int.Parse( sData[iColumn+7] );
                            etＥタイプ[index].s名称 = sData[iColumn+8];
                            index++;
                        }
                    }
            }   }   }   catch( FileNotFoundException )  {
                    MessageBox.Show( "敵タイプデータが存在しません", "エラー" ); return -1;
                }   catch( Exception e )    {
                    MessageBox.Show( "敵タイプデータ読み込み失敗\n"+e, "エラー" ); return -1;
                }

            return 0;
        }

    //--- エネミー移動タイプデータ
        private static int ReadEMoveTypeData()
        {
            string[] sData;
            int index = 0;

            for( int i=0; i<IＥ移動タイプ最大数; i++ ) {
                emtＥ移動タイプ[i].i最大カウンタ = 0;
                emtＥ移動タイプ[i].d速度 = 0.0;
            }

            try {
                using( FileStream aStream = new FileStream( Sデータフォルダ+"EMoveType.csv", FileMode.Open, FileAccess.Read ) ) {
                using( StreamReader sr = new StreamReader( aStream, Encoding.GetEncoding( "Shift_JIS" ) ) ) {
                    while( sr.Peek() != -1 ) {
                        sData = sr.ReadLine().Split( ',' );
                        if( sData[0].Replace( "\"", string.Empty ) == string.Empty ) break;
                        if( sData[0].Replace( "\"", string.Empty ).Substring(0,1) != "#" ) {
                            // Column 1 is the counter maximum and column 2 the speed.
                            emtＥ移動タイプ[index].i最大カウンタ = int.Parse( sData[1] );
                            emtＥ移動タイプ[index].d速度 = double.Parse( sData[2] );
                            index++;
                        }
                    }
            }   }   }   catch( FileNotFoundException )  {
                    MessageBox.Show( "敵移動タイプデータが存在しません", "エラー" ); return -1;
                }   catch( Exception e )    {
                    MessageBox.Show( "敵移動タイプデータ読み込み失敗\n"+e, "エラー" ); return -1;
                }

            return 0;
        }

    //--- エネミー弾幕タイプデータ
        private static int ReadEShotTypeData()
        {
            string[] sData;
            int index = 0;

            for( int i=0; i<IＥ弾幕タイプ最大数; i++ ) {
                estＥ弾幕タイプ[i].i弾番号 = 0;
                estＥ弾幕タイプ[i].i最大カウンタ = 0;
                estＥ弾幕タイプ[i].d速度 = 0.0;
                estＥ弾幕タイプ[i].i最低保持カウンタ = 0;
            }

            try {
                using( FileStream aStream = new FileStream( Sデータフォルダ+"EShotType.csv", FileMode.Open, FileAccess.Read ) ) {
                using( StreamReader sr = new StreamReader( aStream, Encoding.GetEncoding( "Shift_JIS" ) ) ) {
                    while( sr.Peek() != -1 ) {
                        sData = sr.ReadLine().Split( ',' );
                        if( sData[0].Replace( "\"", string.Empty ) == string.Empty ) break;
                        if( sData[0].Replace( "\"", string.Empty ).Substring(0,1) != "#" ) {
                            // Columns 1 to 4 are bullet number, counter maximum, speed and minimum
                            // hold counter.
                            estＥ弾幕タイプ[index].i弾番号 = int.Parse( sData[1] );
                            estＥ弾幕タイプ[index].i最大カウンタ = int.Parse( sData[2] );
                            estＥ弾幕タイプ[index].d速度 = double.Parse( sData[3] );
                            estＥ弾幕タイプ[index].i最低保持カウンタ = int.Parse( sData[4] );
                            index++;
                        }
                    }
            }   }   }   catch( FileNotFoundException )  {
                    MessageBox.Show( "敵弾幕タイプデータが存在しません", "エラー" ); return -1;
                }   catch( Exception e )    {
                    MessageBox.Show( "敵弾幕タイプデータ読み込み失敗\n"+e, "エラー" ); return -1;
                }

            return 0;
        }
    }
}
