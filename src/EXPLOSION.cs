/*
 * One slot of a pooled explosion effect: Init fills a slot with a position, a type and a random
 * launch velocity and queues a sound. Explode moves it one frame under a per-type downward
 * acceleration until that type's lifetime ends, and Draw shows its blinking image. Both per-frame
 * methods act only while the in-use flag is 1, and they update counters owned by the caller.
 */
using DxLibDLL;

namespace tanabata
{
    class EXPLOSION
    {
        public int i使用中フラグ = 0;
        private double dＸ = 0, dＹ = 0;
        private double d速度Ｘ = 0, d速度Ｙ = 0, d加速度 = 0;
        private int iタイプ = 0;
        private int iカウンタ = 0;

        public int GetValidFlag() {
            return i使用中フラグ;
        }

        public int GetMyType() {
            return iタイプ;
        }

        public void SetValidFlag(int wi使用中フラグ)
        {
            i使用中フラグ = wi使用中フラグ;
        }

        public void Init(double wdＸ, double wdＹ, int wiタイプ) {
            iタイプ = wiタイプ;
            i使用中フラグ = 1;
            dＸ = wdＸ;
            dＹ = wdＹ;
            // Integer division makes the X speed a whole number: a roll of 123 gives -327/100 =
            // -3.
            d速度Ｘ = (DX.GetRand(800) - 450) / 100;
            d速度Ｙ = 0 - (DX.GetRand(600) / 100);
            d加速度 = (DX.GetRand(15) / 100.0);
            iカウンタ = 0;
            GAME.seＳＥ.FlagOn(GAME.IＳＥ＿爆発);
        }
        public void Explode(ref int i処理数, ref int i使用数) 
        {
            if (i使用中フラグ == 1) {
                dＸ += d速度Ｘ;
                dＹ += d速度Ｙ;
                d速度Ｙ += d加速度;
                iカウンタ++;
                if (iカウンタ >= GAME.I爆発最大カウンタ[iタイプ]) 
                {
                    i使用中フラグ = 0;
                    i使用数--; //外部
                }
                i処理数++; //外部
            }
        }

        public void Draw(ref int i処理数)
        {
            int i点滅フラグ = 0;
            if (i使用中フラグ == 1) 
            {
                // The image switches every 10 ticks; a counter of 25 gives 2 % 2 = 0.
                i点滅フラグ = iカウンタ / 10 % 2;
                DX.DrawGraph((int)(dＸ - GAME.IＥＸＨサイズＸ[iタイプ]), (int)(dＹ - GAME.IＥＸＨサイズＹ[iタイプ]), GAME.i爆発ＧＨ[iタイプ, i点滅フラグ], DX.TRUE);
                i処理数++; //外部
            }
        }
    }
}
