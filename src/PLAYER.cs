/*
 * Player ship state, updated once per frame. Move applies the input, keeps the ship inside its
 * area and counts down the reflect and invincibility timers. Shot and ReflectShot spawn bullets
 * through GAME.PBulletAdd. Reflect, Damage and EnergyCharge spend or restore energy and hit
 * points, and Draw renders the ship. A flag in GAME widens the bullet spreads and lengthens the
 * reflect.
 */
using System;
using DxLibDLL;

namespace tanabata
{
	class PLAYER
	{
		private double dＸ = 0, dＹ = 0;
		private int i上下フラグ = 0, i左右フラグ = 0;
		private bool bリフレクフラグ = false;
		private int iリフレクカウンタ = 0;
		private int iＨＰ = 0, iＥＮ = 0;
		private bool b無敵フラグ = false;
		private int i無敵カウンタ = 0;

		public double GetX()
		{
			return dＸ;
		}
		public double GetY()
		{
			return dＹ;
		}
		public int GetHP()
		{
			return iＨＰ;
		}
		public int GetEN()
		{
			return iＥＮ;
		}
		public bool GetReflect()
		{
			return bリフレクフラグ;
		}
		public int GetRefCount()
		{
			return iリフレクカウンタ;
		}

		public void Init(double wdＸ, double wdＹ)
		{
			dＸ = wdＸ;
			dＹ = wdＹ;
			i上下フラグ = 0;
			i左右フラグ = 0;
			bリフレクフラグ = false;
			iリフレクカウンタ = 0;
			iＨＰ = GAME.IＰ最大ＨＰ;
			iＥＮ = GAME.IＰ最大ＥＮ;
			b無敵フラグ = false;
			i無敵カウンタ = 0;
		}
		public void Move(int wi上下フラグ, int wi左右フラグ)
		{
			double dＸ移動 = 0, dＹ移動 = 0;

			i上下フラグ = wi上下フラグ;
			i左右フラグ = wi左右フラグ;
			
			//斜め移動判定 そうでなければ移動
			if (i上下フラグ != 0 && i左右フラグ != 0) 
			{
				// Dividing each axis by √2 makes diagonal speed equal to straight speed.
				dＸ移動 = GAME.DＰ移動速度 * i左右フラグ / Math.Sqrt(2);
				dＹ移動 = GAME.DＰ移動速度 * i上下フラグ / Math.Sqrt(2);
			} 
			else 
			{
				dＸ移動 = GAME.DＰ移動速度 * i左右フラグ ;
				dＹ移動 = GAME.DＰ移動速度 * i上下フラグ ;
			}

			//画面からはみ出ないように
			if (dＸ + dＸ移動 - GAME.IＰ実ＨサイズＸ > 0 && dＸ + dＸ移動 + GAME.IＰ実ＨサイズＸ < GAME.I画面幅) 
			{
				dＸ += dＸ移動;
			}
			if (dＹ + dＹ移動 - GAME.IＰ実ＨサイズＹ > GAME.IＰ移動Ｙ下限 && dＹ + dＹ移動 + GAME.IＰ実ＨサイズＹ < GAME.IＰ移動Ｙ上限) 
			{
				dＹ += dＹ移動;
			}

			//リフレクト終了までのカウント
			if (bリフレクフラグ) 
			{
				iリフレクカウンタ++;
				// With the GAME flag set the reflect lasts 1.2 times as long; when it ends, the
				// reflect bonus chain is cleared too.
				if (GAME.b逢瀬フラグ == false && iリフレクカウンタ >= GAME.IＰ最大リフレクカウンタ || GAME.b逢瀬フラグ && iリフレクカウンタ >= GAME.IＰ最大リフレクカウンタ * 1.2)
				{
					iリフレクカウンタ = 0;
					bリフレクフラグ = false;
					GAME.iリフレクトボーナス = 0;
				}
			}

			//無敵終了までのカウント
			if (b無敵フラグ) 
			{
				i無敵カウンタ++;
				if (i無敵カウンタ >= GAME.IＰ最大無敵カウンタ) 
				{
					i無敵カウンタ = 0;
					b無敵フラグ = false;
				}
			}
		}
		public void Shot(int wi選択弾タイプ) 
		{
			bool b発射フラグ = false;
			double d倍率 = 0, d補正 = 0;

			// Firing needs the type's live count below its maximum and energy strictly above the
			// shot's cost.
			if ((GAME.iＰ弾使用数[wi選択弾タイプ] < GAME.pbtＰ弾タイプ[wi選択弾タイプ].i最大数) && iＥＮ > GAME.pbtＰ弾タイプ[wi選択弾タイプ].iエネルギー) 
			{
				if (wi選択弾タイプ == 0) 
				{
					if (GAME.PBulletAdd(dＸ, dＹ - GAME.IＰＣＨサイズ, wi選択弾タイプ, 0, 0 - GAME.pbtＰ弾タイプ[wi選択弾タイプ].d速度) == true) 
					{
						b発射フラグ = true;
					}
					if (GAME.b逢瀬フラグ == true) 
					{
						// Each diagonal component is speed/√2, so the side bullets are as fast as
						// the straight one.
						d倍率 = GAME.pbtＰ弾タイプ[wi選択弾タイプ].d速度 / Math.Sqrt(2);
						if (GAME.PBulletAdd(dＸ, dＹ - GAME.IＰＣＨサイズ, wi選択弾タイプ, 0 - d倍率, 0 - d倍率) == true) 
						{
							b発射フラグ = true;
						}
						if (GAME.PBulletAdd(dＸ, dＹ - GAME.IＰＣＨサイズ, wi選択弾タイプ, d倍率, 0 - d倍率) == true) 
						{
							b発射フラグ = true;
						}
					}
				}
				else if (wi選択弾タイプ == 1) 
				{
					if (GAME.b逢瀬フラグ == true) 
					{
						// This fires two rows of left and right bullets, one half-height above the
						// centre and one below it.
						d補正 = GAME.pbtＰ弾タイプ[wi選択弾タイプ].iＨサイズＹ;
						for (int cnt = 0; cnt < 2; cnt++) 
						{
							if (GAME.PBulletAdd(dＸ - GAME.IＰＣＨサイズ, dＹ - d補正 + d補正 * 2 * cnt, wi選択弾タイプ, 0 - GAME.pbtＰ弾タイプ[wi選択弾タイプ].d速度, 0) == true) 
							{
								b発射フラグ = true;
							}
							if (GAME.PBulletAdd(dＸ + GAME.IＰＣＨサイズ, dＹ - d補正 + d補正 * 2 * cnt, wi選択弾タイプ, GAME.pbtＰ弾タイプ[wi選択弾タイプ].d速度, 0) == true) 
							{
								b発射フラグ = true;
							}
						}
					} 
					else 
					{
						if (GAME.PBulletAdd(dＸ - GAME.IＰＣＨサイズ, dＹ, wi選択弾タイプ, 0 - GAME.pbtＰ弾タイプ[wi選択弾タイプ].d速度, 0) == true) 
						{
							b発射フラグ = true;
						}
						if (GAME.PBulletAdd(dＸ + GAME.IＰＣＨサイズ, dＹ, wi選択弾タイプ, GAME.pbtＰ弾タイプ[wi選択弾タイプ].d速度, 0) == true) 
						{
							b発射フラグ = true;
						}
					}
				}

				//エネルギートリガー
				if (b発射フラグ) {
					iＥＮ -= GAME.pbtＰ弾タイプ[wi選択弾タイプ].iエネルギー;
				}
			}
		}
		/// <summary>
		/// Spawns the reflected bullet, plus an X-mirrored copy under the GAME flag, then lengthens
		/// the bonus chain and records its longest run.
		/// </summary>
		public void ReflectShot(double wdＸ, double wdＹ, int wi選択弾タイプ, double wd速度Ｘ, double wd速度Ｙ) 
		{
			GAME.PBulletAdd(wdＸ, wdＹ, wi選択弾タイプ, wd速度Ｘ, wd速度Ｙ);
			if (GAME.b逢瀬フラグ) 
			{
				GAME.PBulletAdd(wdＸ, wdＹ, wi選択弾タイプ, 0 - wd速度Ｘ, wd速度Ｙ);
			}

			//リフレクトボーナス増加
			GAME.iリフレクトボーナス++;
			GAME.iＰリフレクト数++;
			if (GAME.iリフレクトボーナス > GAME.iＰ最大リフレクト数) 
			{
				GAME.iＰ最大リフレクト数 = GAME.iリフレクトボーナス;
			}
		}
		public void Reflect() 
		{
			bool b発動フラグ;

			//消費エネルギーとリフレクフラグの確認
			if (iＥＮ > GAME.IＰリフレクＥＮ && ((!bリフレクフラグ) || (GAME.b逢瀬フラグ == false && iリフレクカウンタ >= 50) || (GAME.b逢瀬フラグ && iリフレクカウンタ >= 62))) 
			{
				b発動フラグ = true;
			} 
			else 
			{
				b発動フラグ = false;
			}

			//リフレクト処理
			if (b発動フラグ) {
				iＥＮ -= GAME.IＰリフレクＥＮ;
				bリフレクフラグ = true;
				iリフレクカウンタ = 0;
			}
		}
		public void Damage(int iダメージ) 
		{
			if (b無敵フラグ == false) 
			{
				// A negative damage heals and is capped at max HP; at zero HP the event raised
				// depends on the GAME flag.
				iＨＰ -= iダメージ;
				if (iＨＰ > GAME.IＰ最大ＨＰ) 
				{
					iＨＰ = GAME.IＰ最大ＨＰ;
				}
				if (iＨＰ <= 0) 
				{
					iＨＰ = 0;
					if (GAME.b逢瀬フラグ) 
					{
						GAME.EventReady(GAME.Iイベント＿ゲームクリア２);
					} 
					else 
					{
						GAME.EventReady(GAME.Iイベント＿音の精ＨＰ０); //HP0脱落フラグ
					}
				}
				// Every hit that lands grants invincibility, so later hits are ignored until Move
				// counts it out.
				b無敵フラグ = true;
				i無敵カウンタ = 0;
				GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｐダメージ);
			}
		}
		public void EnergyCharge(int i増加量) 
		{
			iＥＮ += i増加量;
			if (iＥＮ > GAME.IＰ最大ＥＮ) 
			{
				iＥＮ = GAME.IＰ最大ＥＮ;
			}
		}
		public void Draw() {
			int i種類 = 0, i点滅フラグ = 0;

			//移動フラグに応じた機体画像
			if (i左右フラグ == -1) 
			{
				i種類 = 1;
			} 
			else if (i左右フラグ == 1) 
			{
				i種類 = 2;
			} 
			else 
			{
				i種類 = 0;
			}

			//描画時の点滅フラグ
			i点滅フラグ = GAME.i時間カウンタ / 15 % 2;
			if (b無敵フラグ == true)
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);
			}

			//描画処理
			DX.DrawGraph((int)(dＸ - GAME.IＰＣＨサイズ), (int)(dＹ - GAME.IＰＣＨサイズ), GAME.iプレイヤーＧＨ[i種類, i点滅フラグ], DX.TRUE);

			//描画モードを戻す
			if (b無敵フラグ == true) 
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
			}

			//リフレクト画像
			if (bリフレクフラグ) 
			{
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);
				DX.DrawGraph((int)(dＸ - GAME.IＰＣＨサイズ), (int)(dＹ - GAME.IＰＣＨサイズ), GAME.iプレイヤーＧＨ[3, i点滅フラグ], DX.TRUE);
				DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 0);
			}
		}
	}
}
