using System;
using System.IO;
using System.Reflection;
using DxLibDLL;
using Xunit;

// GAME's state is static and the readers use the working folder, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tanabata.Tests
{
    // Reaches GAME's private static members and drives its frames as ActMain does.
    static class Game
    {
        const BindingFlags Static = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public const int Decide = DX.PAD_INPUT_1, Shot = DX.PAD_INPUT_2, Pause = DX.PAD_INPUT_7;
        public static readonly string Root = FindRoot();
        static bool loaded;

        static string FindRoot()
        {
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(folder.FullName, "data"))) folder = folder.Parent;
            return folder.FullName;
        }

        public static T Get<T>(string name) { return (T)typeof(GAME).GetField(name, Static).GetValue(null); }
        public static void Set(string name, object value) { typeof(GAME).GetField(name, Static).SetValue(null, value); }
        public static object Call(string name) { return typeof(GAME).GetMethod(name, Static).Invoke(null, null); }
        public static int State { get { return Get<int>("iゲーム状態"); } }

        // Loads the shipped data and art once, then starts a game with the default keys.
        public static void Start()
        {
            Directory.SetCurrentDirectory(Root);
            if (!loaded)
            {
                Assert.Equal(0, Call("GAMELoad"));
                loaded = true;
            }
            int[] keys = GAME.kcキーコンフィグ.iキー;
            keys[0] = Decide;
            keys[2] = Shot;
            keys[5] = Pause;
            Set("i入力", 0);
            Assert.Equal(0, Call("ActInit"));
        }

        // A new empty working folder with a data folder in it.
        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            Directory.SetCurrentDirectory(folder);
            return folder;
        }

        // One frame of ActMain with the pad bits held.
        public static int Frame(int input)
        {
            Set("iエッジ入力", input & ~Get<int>("i入力"));
            Set("i入力", input);
            int result = (int)Call("Act_Frame");
            Call("DrawActScreen");
            GAME.seＳＥ.Play();
            return result;
        }

        // Plays the event, pressing decide at every wait.
        public static void EndEvent()
        {
            for (int i = 0; i < 10000 && State == Get<int>("I状態＿イベント"); i++) Frame(i % 2 == 0 ? Decide : 0);
        }
    }
}
