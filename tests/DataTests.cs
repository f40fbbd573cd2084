/*
 * Checks the data readers: the shipped tables and images load from the project root with known
 * values, a CSV read honours comment rows and stops at an empty first column, and every enemy
 * type's first move and shot types are in range. Each test sets the working folder itself, since
 * the readers use relative paths.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace tanabata.Tests
{
    public class DataTests
    {
        [Fact]
        public void TheShippedTablesAndArtLoad()
        {
            Directory.SetCurrentDirectory(Game.Root);
            // The working folder must be the project root first, since the loader is given no
            // path.
            Assert.Equal(0, Game.Call("GAMELoad"));

            Assert.Equal("レーザー", GAME.pbtＰ弾タイプ[1].s名称);
            Assert.Equal(15, GAME.pbtＰ弾タイプ[1].i最大カウンタ);
            Assert.Equal("黒雲", GAME.etＥタイプ[9].s名称);
            Assert.Equal(new[] { 3, 1, -1 }, GAME.etＥタイプ[9].i弾幕タイプ);
            Assert.Equal(new[] { 1, 2, 0 }, GAME.etＥタイプ[9].i弾幕サイクル);
            Assert.Equal(1.5, GAME.emtＥ移動タイプ[5].d速度);
            Assert.Equal(200, GAME.estＥ弾幕タイプ[6].i最大カウンタ);

            // Gathers the loaded handles from several arrays; each must be positive, as a failed
            // load gives -1 and handles start at 1.
            int[] handles = Game.Get<int[]>("i汎用ＧＨ").Take(8).Concat(Game.Get<int[]>("i背景ＧＨ").Take(4))
                .Concat(Game.Get<int[]>("iＰ表情ＧＨ")).Concat(Game.Get<int[]>("i数字ＧＨ"))
                .Concat(GAME.iプレイヤーＧＨ.Cast<int>()).Concat(GAME.iＰ弾ＧＨ.Cast<int>()).Concat(GAME.i爆発ＧＨ.Cast<int>())
                .Concat(GAME.i敵ＧＨ.Cast<int>().Take(8)).Append(GAME.iキャラＧＨ[0, 0]).Append(GAME.iキャラＧＨ[1, 0]).ToArray();
            Assert.All(handles, handle => Assert.True(handle > 0));
        }

        [Fact]
        public void ACommentRowTakesNoSlotAndAnEmptyFirstColumnEndsTheRead()
        {
            string folder = Game.TempFolder();
            // Header, row 0, a bare # row, row 1, a row with an empty first column, then row 2:
            // the expected 10, 20, 0 shows the # row took no slot and reading stopped before row
            // 2.
            File.WriteAllText(Path.Combine(folder, "data", "EMoveType.csv"), "#番号,最大カウンタ,速度\n0,10,1.5\n#\n1,20,2.5\n,\n2,30,3.5\n", Encoding.GetEncoding("Shift_JIS"));
            try
            {
                Assert.Equal(0, Game.Call("ReadEMoveTypeData"));
                Assert.Equal(new[] { 10, 20, 0 }, GAME.emtＥ移動タイプ.Take(3).Select(type => type.i最大カウンタ));
            }
            finally
            {
                // Rereads the shipped table from the root so later tests see the real move types
                // again.
                Directory.SetCurrentDirectory(Game.Root);
                Game.Call("ReadEMoveTypeData");
            }
        }

        [Fact]
        public void EveryEnemyTypeStartsWithARealMoveAndShot()
        {
            Game.Start();
            for (int type = 0; type < 10; type++)
            {
                GAME.E_TYPE enemy = GAME.etＥタイプ[type];
                // Types 0 to 3 may start with move types 0 to 5, the others only with 4 or 5.
                Assert.InRange(enemy.i移動タイプ[0], type < 4 ? 0 : 4, 5);
                Assert.InRange(enemy.i弾幕タイプ[0], 0, 6);
            }
            // Shot types 5 and 6 fire only past count 180.
            Assert.All(new[] { 5, 6 }, shot => Assert.True(GAME.estＥ弾幕タイプ[shot].i最大カウンタ >= 185));
        }
    }
}
