/*
 * Pooled floating text: Init places a string and its colour. Move lifts it one pixel per frame
 * until Iポップ最大カウンタ frames pass and then frees the slot, and Draw prints it while it is active.
 */
using DxLibDLL;

namespace tanabata
{
    class POP
    {
        public int i使用中フラグ = 0;
        private int iＸ = 0, iＹ = 0;
        private string s文字 = string.Empty;
        private int i色 = 0;
        private int iカウンタ = 0;

        public int GetValidFlag()
        {
            return i使用中フラグ;
        }

        public void SetValidFlag(int wi使用中フラグ)
        {
            i使用中フラグ = wi使用中フラグ;
        }

        public void Init(int wiＸ, int wiＹ, string ws文字, int wi色)
        {
            i使用中フラグ = 1;
            iＸ = wiＸ;
            iＹ= wiＹ;
            s文字 = ws文字;
            i色 = wi色;
            iカウンタ = 0;
        }

        /// <summary>
        /// The counters belong to the caller: each active slot adds to the processed count, and a
        /// slot that expires lowers the in-use count.
        /// </summary>
        public void Move(ref int i処理数, ref int i使用数) {
            if (i使用中フラグ == 1) 
            {
                iＹ--;
                iカウンタ++;
                if (iカウンタ >= GAME.Iポップ最大カウンタ) 
                {
                    i使用中フラグ = 0;
                    i使用数--; //外部
                }
                i処理数++; //外部
            }
        }
        public void Draw(ref int i処理数) {
            if (i使用中フラグ == 1) 
            {
                DX.DrawString(iＸ, iＹ, s文字, i色);
                i処理数++; //外部
            }
        }
    }
}
