/*
 * One pooled player bullet. Init starts it with a type, a position and a fixed velocity, copies
 * that type's durability and queues its sound. Move advances it and frees it once it passes a band
 * 50 pixels beyond the 0 to 600 area. HitCheck lets a target rectangle wear it down, and Draw
 * shows it. Each release reports the type to GAME.PBulletDelete.
 */
using DxLibDLL;

namespace tanabata
{
	class PBULLET {
		public int i使用中フラグ = 0;
		private double dＸ = 0, dＹ = 0, d速度Ｘ = 0, d速度Ｙ = 0;
		private int i耐久力 = 0, iカウンタ = 0, iタイプ = 0;

		public int GetValidFlag()
		{
			return i使用中フラグ;
		}
		public int GetMyType() {
			return iタイプ;
		}

		public void SetValidFlag(int wi使用中フラグ) {
			i使用中フラグ = wi使用中フラグ;
		}

		public void Init(double dＰＸ, double dＰＹ, int i入力タイプ, double wd速度Ｘ, double wd速度Ｙ) {
			iタイプ = i入力タイプ;
			i使用中フラグ = 1;
			dＸ = dＰＸ;
			dＹ = dＰＹ;
			d速度Ｘ = wd速度Ｘ;
			d速度Ｙ = wd速度Ｙ;
			i耐久力 = GAME.pbtＰ弾タイプ[iタイプ].i耐久力;
			iカウンタ = 0;
			GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｐ弾[iタイプ]);
		}
		public void Move(ref int i処理数) {
			if (i使用中フラグ == 1) 
			{
				dＸ += d速度Ｘ;
				dＹ += d速度Ｙ;
				iカウンタ++;
				if (dＸ + GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ < -50 || dＸ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ > 650 || dＹ + GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ < -50 || dＹ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ > 650) 
				{
					i使用中フラグ = 0;
					GAME.PBulletDelete(iタイプ);
				}
				i処理数++; //外部
			}
		}
		public bool HitCheck(double wdＸ, double wdＹ, int wiＨサイズＸ, int wiＨサイズＹ) {
			if (i使用中フラグ == 1) {
				if (FUNC.HitCheckRR(wdＸ, wdＹ, wiＨサイズＸ, wiＨサイズＹ, dＸ, dＹ, GAME.pbtＰ弾タイプ[iタイプ].i実ＨサイズＸ, GAME.pbtＰ弾タイプ[iタイプ].i実ＨサイズＹ)) 
				{
					// Each overlap costs one durability point and returns true even when the
					// bullet survives.
					i耐久力--;
					if (i耐久力 <= 0) {
						i使用中フラグ = 0;
						GAME.PBulletDelete(iタイプ);
					}
					return true;
				}
			}
			return false;
		}
		public void Draw(ref int i処理数) {
			int i点滅フラグ = 0;
			if (i使用中フラグ == 1) 
			{
				// The % 10 does not change the parity, so the image toggles every 3 ticks: a
				// counter of 7 gives 2, which selects image 0.
				i点滅フラグ = (iカウンタ / 3 % 10) %  2;

				// Bullets with zero or negative X speed are drawn mirrored by DrawTurnGraph.
				if (d速度Ｘ > 0) 
				{
					DX.DrawGraph((int)dＸ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ, (int)dＹ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ, GAME.iＰ弾ＧＨ[GAME.pbtＰ弾タイプ[iタイプ].iＧＨ番号, i点滅フラグ], DX.TRUE);
				} 
				else 
				{
					DX.DrawTurnGraph((int)dＸ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＸ, (int)dＹ - GAME.pbtＰ弾タイプ[iタイプ].iＨサイズＹ, GAME.iＰ弾ＧＨ[GAME.pbtＰ弾タイプ[iタイプ].iＧＨ番号, i点滅フラグ], DX.TRUE);
				}
				i処理数++; //外部
			}
		}
	}
}
