/*
 * Checks KEYCONFIG in an empty temporary working folder: init gives the default bindings, Set
 * refuses 0 and keeps the old key, a combined binding can be saved, and a fresh KEYCONFIG reads
 * back the same keys that Reset leaves.
 */
using System.Linq;
using DxLibDLL;
using Xunit;

namespace tanabata.Tests
{
    public class KeyConfigTests
    {
        [Fact]
        public void BindingsDefaultSaveComeBackAndReset()
        {
            Game.TempFolder();
            KEYCONFIG config = new KEYCONFIG();
            Assert.Equal(0, config.init());
            Assert.Equal(new[] { DX.PAD_INPUT_1, DX.PAD_INPUT_1, DX.PAD_INPUT_2, DX.PAD_INPUT_3, DX.PAD_INPUT_4, DX.PAD_INPUT_7 },
                config.iキー.Take(6));

            // 0 is rejected with -1, and slot 2 keeps its default.
            Assert.Equal(-1, config.Set(2, 0));
            Assert.Equal(DX.PAD_INPUT_2, config.iキー[2]);
            Assert.Equal(0, config.Set(2, DX.PAD_INPUT_8 | DX.PAD_INPUT_5));
            Assert.Equal(0, config.SaveKeyConfigData());

            config.Set(2, DX.PAD_INPUT_9);
            config.Reset();
            Assert.Equal(DX.PAD_INPUT_5, config.iキー[2]);

            KEYCONFIG again = new KEYCONFIG();
            Assert.Equal(0, again.init());
            Assert.Equal(config.iキー, again.iキー);
        }
    }
}
