/*
 * Plays the game headlessly through the Game helper, one Frame per simulated input, and checks the
 * intro event, the running clock, the end of the day, game over, the pause menu, reflected drops
 * and the shot interval. Most tests set GAME's static fields directly to jump to a situation, then
 * run frames and compare state values read by name. Frame returns -1 while the game keeps running
 * and another number once it leaves, and the tests use that number to tell the choices apart.
 */
using DxLibDLL;
using Xunit;

namespace tanabata.Tests
{
    public class ActTests
    {
        /// <summary>
        /// Reads a named static int of GAME, such as a state number or a counter limit, so the
        /// tests need not hard-code it.
        /// </summary>
        static int Const(string name) { return Game.Get<int>(name); }

        /// <summary>
        /// Starts a game, plays out the opening event, then runs one frame with nothing held, so
        /// the next press in a test counts as a new edge rather than a held key.
        /// </summary>
        static void Play()
        {
            Game.Start();
            Game.EndEvent();
            Game.Frame(0);
        }

        static void WaitForKey()
        {
            // Runs empty frames until GAME sets its key-wait flag, giving up after 1000 so a stuck
            // script cannot hang the test.
            for (int i = 0; i < 1000 && !Game.Get<bool>("bキーウェイトフラグ"); i++) Game.Frame(0);
        }

        [Fact]
        public void AGameOpensWithTheIntroThenPlays()
        {
            Game.Start();
            Assert.Equal(Const("I状態＿イベント"), Game.State);
            Game.EndEvent();
            Assert.Equal(Const("I状態＿プレイ"), Game.State);

            // With shot held, each frame must keep the game running, and after 60 of them the
            // seconds count is expected to read 1.
            for (int i = 0; i < 60; i++) Assert.Equal(-1, Game.Frame(Game.Shot));
            Assert.Equal(1, Game.Get<int>("i時間秒"));
            Assert.Equal(7, Game.Get<int>("i表示分"));
            Assert.True(Game.Get<int>("i敵使用数") > 0);
            Assert.True(GAME.iＰ弾使用数[0] > 0);
        }

        [Fact]
        public void TheIntroScriptShowsItsFacesAndLineBreaks()
        {
            Game.Start();
            // The array is fetched once and checked again after later frames, so these assertions
            // rely on the game refilling this same buffer rather than replacing it.
            string[] text = Game.Get<string[]>("sテキストバッファ");
            WaitForKey();
            Assert.Equal(GAME.IＧＨ表情＿笑顔, Game.Get<int>("iイベントＣタイプ"));
            Assert.Equal("今日は七夕ですね", text[0]);

            // Decide during a key wait moves the script on; the second page keeps the first line
            // and adds a message that wraps onto a third line.
            Game.Frame(Game.Decide);
            WaitForKey();
            Assert.Equal(new[] { "今日は七夕ですね", "恋の音を求めて、彦星と織姫が逢う、ここ天の川にやっ", "てきました", "", "" }, text);

            Game.Frame(Game.Decide);
            WaitForKey();
            Assert.Equal(GAME.IＧＨ表情＿動揺, Game.Get<int>("iイベントＣタイプ"));
            Assert.Equal(new[] { "でも、なんだか天気が怪しいですね", "", "", "", "" }, text);

            Game.EndEvent();
            Assert.Equal(GAME.IＧＨ表情＿得意, Game.Get<int>("iイベントＣタイプ"));
            Assert.Equal(Const("I状態＿プレイ"), Game.State);
        }

        /// <summary>
        /// Moves the clock to 23:59 just before a frame so that frame ends the day; met picks
        /// between the clear and the seventh-day ending, and the event number left afterwards tells
        /// which one ran.
        /// </summary>
        static int EndOfDay(bool met)
        {
            Play();
            GAME.b逢瀬フラグ = met;
            Game.Set("i表示時間", 23);
            Game.Set("i表示分", 59);
            GAME.i表示時間カウンタ = 7;
            Game.Frame(0);
            Assert.Equal(Const("I状態＿イベント"), Game.State);
            Game.EndEvent();
            return Game.Get<int>("iイベント番号");
        }

        [Fact]
        public void TheDayEndsAt24AsAClearOnlyAfterTheMeeting()
        {
            Assert.Equal(GAME.Iイベント＿７日終了, EndOfDay(false));
            Assert.Equal(Const("I状態＿ゲームオーバー"), Game.State);

            Assert.Equal(GAME.Iイベント＿ゲームクリア, EndOfDay(true));
            Assert.Equal(Const("I状態＿ゲームクリア"), Game.State);
            // On the clear screen, decide on every other frame must not leave before I最大クリアカウンタ
            // frames; the next decide then returns 2.
            for (int i = 0; i < Const("I最大クリアカウンタ"); i++) Assert.Equal(-1, Game.Frame(i % 2 == 0 ? Game.Decide : 0));
            Assert.Equal(2, Game.Frame(Game.Decide));
        }

        // Waits out the game-over count, moves the cursor and decides.
        static int GameOverChoice(int move)
        {
            Game.EndEvent();
            Assert.Equal(Const("I状態＿ゲームオーバー"), Game.State);
            // Presses during the count must not leave the screen; only after I最大オーバーカウンタ frames do
            // the move and the decide take effect.
            for (int i = 0; i < Const("I最大オーバーカウンタ"); i++) Assert.Equal(-1, Game.Frame(i % 2 == 0 ? Game.Decide : 0));
            Assert.Equal(-1, Game.Frame(move));
            return Game.Frame(Game.Decide);
        }

        [Fact]
        public void AFloodOrNoHpEndsInGameOverWithRetryOrTitle()
        {
            Play();
            GAME.i水位 = 100;
            GAME.WaterLevelUp();
            Assert.Equal(GAME.Iイベント＿川氾濫, Game.Get<int>("iイベント番号"));
            // With no move the first choice is taken and Frame returns 0.
            Assert.Equal(0, GameOverChoice(0));

            Play();
            // Damage equal to the maximum HP starts the zero-HP event; moving down then picks the
            // second choice, returned as 1.
            GAME.plプレイヤー.Damage(GAME.IＰ最大ＨＰ);
            Assert.Equal(GAME.Iイベント＿音の精ＨＰ０, Game.Get<int>("iイベント番号"));
            Assert.Equal(1, GameOverChoice(DX.PAD_INPUT_DOWN));
        }

        [Fact]
        public void ThePauseMenuResumesOrLeavesForTheTitle()
        {
            Play();
            Assert.Equal(-1, Game.Frame(Game.Pause));
            Assert.Equal(Const("I状態＿ポーズ"), Game.State);
            // The clock counter is compared across a paused frame to show that time stands still
            // while paused.
            int clock = GAME.i表示時間カウンタ;
            Game.Frame(0);
            Assert.Equal(clock, GAME.i表示時間カウンタ);
            Assert.Equal(-1, Game.Frame(Game.Decide));
            Assert.Equal(Const("I状態＿プレイ"), Game.State);

            Game.Frame(Game.Pause);
            // Up moves the cursor to 1, the choice whose decide returns 1.
            Game.Frame(DX.PAD_INPUT_UP);
            Assert.Equal(1, Game.Get<int>("iカーソル位置"));
            Assert.Equal(1, Game.Frame(Game.Decide));
        }

        [Fact]
        public void AReflectedDropFliesBackAndPopsItsPoints()
        {
            Play();
            // The enemy is placed 30 pixels above the player and reflected before the frame runs,
            // so one frame is expected to leave one rain-type player shot, the score and one pop.
            GAME.EnemyAdd((int)GAME.plプレイヤー.GetX(), (int)GAME.plプレイヤー.GetY() - 30, 0, 0, 0, 0);
            GAME.plプレイヤー.Reflect();
            Game.Frame(0);
            Assert.Equal(1, GAME.iＰ弾使用数[GAME.IＰ弾＿雨]);
            // The reflect bonus is 1 by then, so the points are 1.1 times the type's score.
            Assert.Equal((int)(GAME.etＥタイプ[0].iスコア * 1.1), Game.Get<int>("iスコア"));
            Assert.Equal(1, Game.Get<int>("iポップ使用数"));
        }

        [Fact]
        public void AHeldShotRefiresOnlyAfterItsInterval()
        {
            Play();
            Game.Frame(Game.Shot);
            // The first frame fires and the loop adds i最大カウンタ - 1 more held frames; with a counter
            // of 15 that is 15 frames and one shot, and the 16th frame fires the second.
            for (int i = 1; i < GAME.pbtＰ弾タイプ[GAME.IＰ弾＿ショット].i最大カウンタ; i++) Game.Frame(Game.Shot);
            Assert.Equal(1, GAME.iＰ弾使用数[GAME.IＰ弾＿ショット]);
            Game.Frame(Game.Shot);
            Assert.Equal(2, GAME.iＰ弾使用数[GAME.IＰ弾＿ショット]);
        }
    }
}
