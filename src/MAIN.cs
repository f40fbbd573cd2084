/*
 * Keeps enemies, a side-moving character, music, sound effects and key bindings for a DxLib game,
 * reading shared tables and counters from GAME. Each ENEMY is a reusable pool slot: Init fills it
 * from GAME.etＥタイプ, then once per frame Move walks its list of movement patterns and Shot walks
 * its list of barrage patterns. HitCheck, Damage and Delete free the slot and decrement the
 * caller's i使用数. SE collects FlagOn requests during a frame and plays them together in Play().
 * KEYCONFIG loads bindings from a Shift_JIS CSV, keeps a backup copy for Reset, and writes them
 * back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using DxLibDLL;

namespace tanabata
{
	class ENEMY
	{
		/// <summary>
		/// 1 marks a live slot and 0 a free one; every per-frame method here checks for exactly 1,
		/// and each path that sets it to 0 also decrements the caller's i使用数.
		/// </summary>
		public int 
			i使用中フラグ = 0 ;
		
		private double
			dＸ = 0.0 ,
			dＹ = 0.0 ,
			d速度 = 0.0 ,
			d速度Ｘ = 0.0 ,
			d速度Ｙ = 0.0 ,
			d初期角度 = 0.0;
		
		private int
			i移動方向 = 0,
			iＨＰ = 0 ,
			iタイプ = 0 ,
			i番号 = 0 ,
			iＩＤ = 0 ,
			iＧＨ番号 = 0 ,
			i移動タイプＩＤＸ = 0 ,
			i移動タイプ = 0 ,
			i移動サイクル = 0 ,
			i弾幕タイプＩＤＸ = 0 ,
			i弾幕タイプ = 0 ,
			i弾幕サイクル = 0 ,
			i移動カウンタ = 0 ,
			i弾幕カウンタ = 0;
	
		private bool
			b無敵フラグ = false;
		private int	
			i無敵カウンタ = 0;	

		public int GetValidFlag() { return i使用中フラグ; }
		public double GetX() { return dＸ; }
		public double GetY() { return dＹ; }
		public int GetMyType() { return iタイプ; }
		public double GetVX() { return d速度Ｘ; }
		public double GetVY() { return d速度Ｙ; }
		public bool GetInvincibleFlag() { return b無敵フラグ; }
		public int GetHP() { return iＨＰ; }
		public int GetID() { return iＩＤ; }
		
		public void SetValidFlag(int wi使用中フラグ) { i使用中フラグ = wi使用中フラグ; }
		
		/// <summary>
		/// Resets every counter so a reused slot keeps nothing from its previous enemy. Entry 0 of
		/// the type's movement and barrage lists must be a real index, because it is used directly
		/// to look up emtＥ移動タイプ and estＥ弾幕タイプ.
		/// </summary>
		public void Init(double wdＸ, double wdＹ, int wiタイプ, int wi番号, int wiＩＤ,
			double dＰＸ ,double dＰＹ , int wi移動方向)
		{
			iタイプ = wiタイプ;
			i使用中フラグ = 1;
			dＸ = wdＸ;
			dＹ = wdＹ;
			iＨＰ = GAME.etＥタイプ[iタイプ].iＨＰ;
			iＧＨ番号 = GAME.etＥタイプ[iタイプ].iＧＨ番号;
			i移動タイプＩＤＸ = 0;
			i移動タイプ = GAME.etＥタイプ[iタイプ].i移動タイプ[i移動タイプＩＤＸ];
			i移動サイクル = 0;
			i弾幕タイプＩＤＸ = 0;
			i弾幕タイプ = GAME.etＥタイプ[iタイプ].i弾幕タイプ[i弾幕タイプＩＤＸ]; 
			i弾幕サイクル = 0;
			i番号 = wi番号;
			iＩＤ = wiＩＤ;
			i移動カウンタ = 0;
			i弾幕カウンタ = 0;
			b無敵フラグ = false;
			i無敵カウンタ = 0;

			d初期角度 = 0.0;
			i移動方向  = wi移動方向;
			d速度 = GAME.emtＥ移動タイプ[i移動タイプ].d速度;

			// With the flag true, the pattern only sets the starting velocity and does not move
			// the enemy. The player position is read only by types 2 and 3.
			MovePattern(true, dＰＸ ,dＰＹ );
		}

    	private void MovePattern(bool 初期化フラグ, double dＰＸ , double dＰＹ)
    	{
        	// Any value outside 0 to 5 does nothing, so such an enemy never moves.
        	switch (i移動タイプ)
        	{
            case 0: MoveType0(初期化フラグ); break;
            case 1: MoveType1(初期化フラグ); break;
            case 2: MoveType2(初期化フラグ, dＰＸ , dＰＹ); break;
            case 3: MoveType3(初期化フラグ, dＰＸ , dＰＹ); break;
            case 4: MoveType4(初期化フラグ); break;
            case 5: MoveType5(初期化フラグ); break;

        	}
    		
    	}
    	
    	public void Move(ref int i処理数, ref int i使用数, double dＰＸ , double dＰＹ)
    	{
    		
    		if (i使用中フラグ == 1)
    		{
            	//移動
            	MovePattern(false, dＰＸ , dＰＹ);
            	
            	//移動回数
	            i移動カウンタ++;
    	        // Each pattern runs i最大カウンタ frames per cycle and repeats for the type's i移動サイクル
    	        // cycles before the next list entry is taken.
    	        if (i移動カウンタ >= GAME.emtＥ移動タイプ[i移動タイプ].i最大カウンタ)
        	    {
            	    i移動サイクル++;
            	    if (i移動サイクル >= GAME.etＥタイプ[iタイプ].i移動サイクル[i移動タイプＩＤＸ]) 
                	{
		                // Steps to the next entry, wrapping to 0 and skipping -1 entries. With a
		                // list {3, 1, -1, -1} and IＥ移動保持最大数 4, index 1 goes through 2 and 3 to 4,
		                // then wraps to 0 and picks pattern 3. At least one entry must not be -1,
		                // or this loop never ends.
		                do { i移動タイプＩＤＸ++;
        	            if (i移動タイプＩＤＸ >= GAME.IＥ移動保持最大数) i移動タイプＩＤＸ = 0 ;
            	        } while (GAME.etＥタイプ[iタイプ].i移動タイプ[i移動タイプＩＤＸ] == -1);
                    	i移動タイプ = GAME.etＥタイプ[iタイプ].i移動タイプ[i移動タイプＩＤＸ];
                    	i移動サイクル = 0;

                    	d速度 = GAME.emtＥ移動タイプ[i移動タイプ].d速度;
                    	// Re-running the pattern's setup after d速度 is reloaded means the aimed
                    	// types 2 and 3 take a new aim at the player's current position.
                    	MovePattern(true, dＰＸ , dＰＹ);
                	}
                	
                	i移動カウンタ = 0;
                	
        	    }
            	//水
            	if ((dＸ + GAME.etＥタイプ[iタイプ].iＨサイズＸ > -50) && (dＸ - GAME.etＥタイプ[iタイプ].iＨサイズＸ < 650) && (dＹ - GAME.etＥタイプ[iタイプ].iＨサイズＹ > GAME.I画面高 - GAME.i水位) && (iタイプ <= 1))
            	{
            		i使用中フラグ = 0;
                	i使用数--;
                	GAME.WaterLevelUp();
            	}
            	//画面外
            	if ((dＸ + GAME.etＥタイプ[iタイプ].iＨサイズＸ < -50) || (dＸ - GAME.etＥタイプ[iタイプ].iＨサイズＸ > 650)
            		|| (dＹ + GAME.etＥタイプ[iタイプ].iＨサイズＹ < -50) || (dＹ - GAME.etＥタイプ[iタイプ].iＨサイズＹ > 650))
            	{
            		i使用中フラグ = 0;
                	i使用数--;
            	}
            	//無敵
            	if (b無敵フラグ)
            	{
	                i無敵カウンタ++;
        	        if (i無敵カウンタ >= GAME.IＥ最大無敵カウンタ)
            	    {
                	    i無敵カウンタ = 0;
                    	b無敵フラグ = false;
                	}
            	}
            	
            	// Counts every enemy that was live at the start of this call, including one freed
            	// during it.
            	i処理数++;
    		}
    	}
    	
    	private void MoveType0(bool b初期化フラグ)	//等速
    	{
    		if (b初期化フラグ)
    		{
            	d速度Ｘ = 0;
            	d速度Ｙ = d速度;
    		}
    		else
    		{
    			dＸ += d速度Ｘ;
            	dＹ += d速度Ｙ;
    		}
    	}
    	private void MoveType1(bool b初期化フラグ)	//加速
    	{
    		if (b初期化フラグ)
    		{
            	d速度Ｘ = 0;
            	d速度Ｙ = d速度;
    		}
    		else
    		{
	            // Speed grows by 0.02 per frame in its current direction: 1.0 becomes 1.02 and
	            // then 1.04, and -1.0 becomes -1.02. A vertical speed of 0 stays 0 because
	            // Math.Sign returns 0.
	            d速度Ｙ += Math.Sign(d速度Ｙ) * 0.02;
    	        dＹ += d速度Ｙ;
    		}

    	}
    	
    	private void MoveType2(bool b初期化フラグ, double dＰＸ , double dＰＹ)	//自機狙い固定
    	{
    	    double	d角度 = 0.0;
    	    
    		if (b初期化フラグ)
    		{
        	    // The aim is taken once. With the player 100 directly below, the angle is π/2, so
        	    // the X velocity is 0 and the Y velocity is d速度.
        	    d角度 = Math.Atan2(dＰＹ - dＹ, dＰＸ - dＸ);
            	d速度Ｘ = Math.Cos(d角度) * d速度;
            	d速度Ｙ = Math.Sin(d角度) * d速度;
    		}
    		else
    		{
	            dＸ += d速度Ｘ;
    	        dＹ += d速度Ｙ;
    		}

    	}
    	
    	private void MoveType3(bool b初期化フラグ, double dＰＸ , double dＰＹ)	//自機狙い加速
    	{
    		if (b初期化フラグ)
    		{
   	    		d初期角度 = Math.Atan2(dＰＹ - dＹ, dＰＸ - dＸ);
            	d速度Ｘ = Math.Cos(d初期角度) * d速度;
            	d速度Ｙ = Math.Sin(d初期角度) * d速度;
    		}
    		else
    		{
	            d速度 += Math.Sign(d速度) * 0.02;
    	        d速度Ｘ = Math.Cos(d初期角度) * d速度;
        	    d速度Ｙ = Math.Sin(d初期角度) * d速度;
            	dＸ += d速度Ｘ;
            	dＹ += d速度Ｙ;
    		}
    	}
    	private void MoveType4(bool b初期化フラグ)	//横移動
    	{
    		if (b初期化フラグ)
    		{
            	// Moves horizontally only, so i移動方向 sets the direction and scales the speed.
            	d速度Ｘ = d速度 * i移動方向;
            	d速度Ｙ = 0.0;
    		}
    		else
    		{
            	dＸ += d速度Ｘ;
    		}
        }


    	private void MoveType5(bool b初期化フラグ)	//横移動
    	{
    		if (b初期化フラグ)
    		{
            	d速度Ｘ = d速度 * i移動方向;
            	d速度Ｙ = 0.0;
    		}
    		else
    		{
            	dＸ += d速度Ｘ;
    		}
        }

    	public void Shot(double dＰＸ , double dＰＹ)
    	{
    		
    		if (i使用中フラグ == 1)
    		{
        		//撃て！
        		switch (i弾幕タイプ)
        		{
	            case 0: break;
    	        case 1: ShotType1(); break;
        	    case 2: ShotType2(); break;
            	case 3: ShotType3(); break;
            	case 4: ShotType4(); break;
            	case 5: ShotType5(); break;
                case 6: ShotType6(dＰＸ , dＰＹ); break;
        		}

        	//弾幕回数
	            i弾幕カウンタ++;
    	        if (i弾幕カウンタ >= GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ)
        	    {
            	    i弾幕サイクル++;
            	    if (i弾幕サイクル >= GAME.etＥタイプ[iタイプ].i弾幕サイクル[i弾幕タイプＩＤＸ]) 

                	{
		                do { i弾幕タイプＩＤＸ++;
        	            if (i弾幕タイプＩＤＸ >= GAME.IＥ弾幕保持最大数) i弾幕タイプＩＤＸ = 0 ;
            	        } while (GAME.etＥタイプ[iタイプ].i弾幕タイプ[i弾幕タイプＩＤＸ] == -1);
                    	i弾幕タイプ = GAME.etＥタイプ[iタイプ].i弾幕タイプ[i弾幕タイプＩＤＸ];
                    	i弾幕サイクル = 0;
                	}
                	i弾幕カウンタ = 0;
        	    }
    		}
    	}
    	private void ShotType1()	//単発
    	{
    		if (i弾幕カウンタ == GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1)
    		{
	           GAME.EnemyAdd((int)dＸ,(int)dＹ	//位置
    	        ,GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号	//弾番号
        	    , 0 , 0 ,0);	//無しフラグ
    		}
    	}
    	private void ShotType2()	//2way
    	{
    	    int        i;
    		if (i弾幕カウンタ == GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1)
    		{
            	// Three shots at the same height, spaced iＨサイズＸ apart: with dＸ 100 and a size of
            	// 16, they start at x 84, 100 and 116.
            	for (i = -1; i <= 1; i++) 
	            	GAME.EnemyAdd((int)(dＸ + GAME.etＥタイプ[iタイプ].iＨサイズＸ * i)
    		        ,(int)dＹ, GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号, 0 , 0 ,0);
    		}
    	}
    	private void ShotType3()	//3way
    	{
    		int	h;
    		int	i;
    		
    		if (i弾幕カウンタ == GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1)
    		{
            	// Nine shots whose start points step left by size/9 from dＸ + size/2. The fourth
            	// argument sweeps from dＸ + 3·size to dＸ - 3·size through angles of 0° to 180° in
            	// 22.5° steps, and the fifth is the player's Y. With a size of 18 the start points
            	// run from dＸ + 9 down to dＸ - 7.
            	h = GAME.etＥタイプ[iタイプ].iＨサイズＸ /9;
            	for (int j = 0; j < 9; j++) {
					i = (int)(dＸ + 3.0 * GAME.etＥタイプ[iタイプ].iＨサイズＸ * Math.Cos(Math.PI *j*22.5/180)) ;
        	    	GAME.EnemyAdd((int)(dＸ + GAME.etＥタイプ[iタイプ].iＨサイズＸ / 2 - j*h)
	            	,(int)dＹ,GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号 
    	        	,i , (int)GAME.plプレイヤー.GetY(),0);
				}
		}
    	}
    	private void ShotType4()	//ランダム
    	{
    		int	h;
    		
    		if (i弾幕カウンタ == GAME.estＥ弾幕タイプ[i弾幕タイプ].i最大カウンタ - 1)
    		{
           		// Offsets the shot from dＸ by iＨサイズＸ / 2 minus a GetRand value, so it lands
           		// somewhere across the enemy's width.
           		h = GAME.etＥタイプ[iタイプ].iＨサイズＸ / 2 - DX.GetRand(GAME.etＥタイプ[iタイプ].iＨサイズＸ);
        	    GAME.EnemyAdd((int)dＸ + h
    	        ,(int)dＹ	//位置
        	    ,GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号		//弾番号
            	, 0 , 0 ,0);	//無しフラグ
    		}

    	}
    	private void ShotType5()	//バラマキ
    	{

    		// Fires every 8th frame after frame 180 (184, 192, …). This needs this barrage's
    		// i最大カウンタ to be above 184, or the counter resets before any shot is fired.
    		if (i弾幕カウンタ > 180)
    		{
	    		if ((i弾幕カウンタ % 8) == 0)
	    		{
           		    GAME.EnemyAdd((int)dＸ
    	            ,(int)dＹ	//位置
        	        ,GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号		//弾番号
            	    , 0 , 0 ,0);	//無しフラグ
	    		}
    		}

    	}
        /// <summary>
        /// Same timing as ShotType5, but it passes the player's position as the fourth and fifth
        /// arguments.
        /// </summary>
        private void ShotType6(double dＰＸ, double dＰＹ)	//バラマキ
        {

            if (i弾幕カウンタ > 180)
            {
                if ((i弾幕カウンタ % 8) == 0)
                {
                    GAME.EnemyAdd((int)dＸ
                    , (int)dＹ	//位置
                    , GAME.estＥ弾幕タイプ[i弾幕タイプ].i弾番号		//弾番号
                    , (int)dＰＸ, (int)dＰＹ, 0);	//無しフラグ
                }
            }

        }
        
    	/// <summary>
    	/// Uses the type's i実Ｈサイズ values rather than the drawing size, and a free slot never hits.
    	/// </summary>
    	public bool HitCheck(double wdＸ, double wdＹ, int wiＨサイズＸ, int wiＨサイズＹ)
    	{
			if (i使用中フラグ == 1)
			{
				if (
					FUNC.HitCheckRR(wdＸ, wdＹ, wiＨサイズＸ, wiＨサイズＹ,
					 dＸ , dＹ , GAME.etＥタイプ[iタイプ].i実ＨサイズＸ , GAME.etＥタイプ[iタイプ].i実ＨサイズＹ))
				{
					return true;
				}
			}
			return false;
    	}
    	
    	public void Damage(int iダメージ, ref int i使用数)
    	{
			if (i使用中フラグ == 1)
			{
				if (b無敵フラグ == false)
				{
            		iＨＰ -= iダメージ;
            		
            		if (iＨＰ <= 0)
            		{
						iＨＰ = 0 ;
                		GAME.ScoreAdd(GAME.etＥタイプ[iタイプ].iスコア);
                		// Recharges by the type's HP from the table, not by the damage dealt.
                		GAME.plプレイヤー.EnergyCharge(GAME.etＥタイプ[iタイプ].iＨＰ);
                		GAME.ExposionAdd(dＸ,dＹ,GAME.etＥタイプ[iタイプ].i爆発タイプ);	
            		    i使用中フラグ = 0;
            		    i使用数--;
            		    GAME.iＰ撃破数++;
            		}
                    // Any hit, including the killing one, starts the invincibility window counted
                    // in Move. The sound is only queued here and plays at the next SE.Play().
                    b無敵フラグ = true;
                    i無敵カウンタ = 0;
                    GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｅダメージ);
				}
			}
		
    	}
    	
		public bool Delete(ref int i使用数)
		{
			if (i使用中フラグ == 1)
			{
				int h;
				h = GAME.etＥタイプ[iタイプ].iスコア;
				if (GAME.iリフレクトボーナス > 0)
				{
					// Score is scaled by a tenth of the reflect bonus per point: a score of 100
					// with a bonus of 5 gives 150. Returns false without effect when the slot is
					// already free.
					h = (int)(h*(1.0 + GAME.iリフレクトボーナス / 10.0));
				}

                GAME.ScoreAdd(h);
                GAME.PopAdd((int)dＸ, (int)dＹ, h.ToString(), DX.GetColor(255, 255, 255));
				i使用中フラグ = 0;
				i使用数--;
				return true;
			}
			else
			return false;
		}
		
    	public void Draw(ref int i処理数) 
		{
    		int	h;
    		
    		if (i使用中フラグ == 1)
    		{
				if (b無敵フラグ) DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);

    			// The animation frame advances every 30 values of i時間カウンタ (45 gives frame 1). That
    			// counter must stay below 30 times the number of frames in i敵ＧＨ's second
    			// dimension.
    			h = GAME.i時間カウンタ / 30;
                DX.DrawGraph((int)(dＸ - GAME.etＥタイプ[iタイプ].iＨサイズＸ), (int)(dＹ - GAME.etＥタイプ[iタイプ].iＨサイズＹ), GAME.i敵ＧＨ[iＧＨ番号, h], DX.TRUE);
				if (b無敵フラグ) DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND,0);
				
				i処理数++;
    		}
		}

	}
	
	class CHARA 
	{
	    private double 
			dＸ = 0.0 ,
			dＹ = 0.0 ;
		
		private int
			i向き = 0 ,
			iタイプ = 0 ,
			iＨＰ = 0;
			
		private bool
			b移動フラグ = false;
		
		private bool
			b無敵フラグ = false;
		private int	
			i無敵カウンタ = 0;	

		public double GetX() { return dＸ; }
		public double GetY() { return dＹ; }
		public int GetHP() { return iＨＰ; }
		
		public void Init(double wdＸ, double wdＹ, int wi向き, int wiタイプ)
		{
			dＸ = wdＸ;
			dＹ = wdＹ;
			i向き = wi向き;
			b移動フラグ = false;
			iタイプ = wiタイプ;
			iＨＰ = GAME.IＣ最大ＨＰ;
			b無敵フラグ = false;
			i無敵カウンタ = 0;
		}
		
		public void Move(int wi左右フラグ)
		{
            double	d速度 = 0.0;
			
			b移動フラグ = false;
			
			// While invincible the character ignores input for 60 calls, then becomes movable
			// again.
			if (b無敵フラグ)
			{
                i無敵カウンタ++;
                if (i無敵カウンタ >= 60)
                {
                    i無敵カウンタ = 0;
                    b無敵フラグ = false;
                }
                return;
			}
			
			//左右移動
			if (wi左右フラグ != 0)
			{
				d速度 += GAME.DＣ移動速度 * wi左右フラグ;
				i向き = wi左右フラグ;
				b移動フラグ = true;
			}
			
			//移動
			if ((dＸ + d速度 - GAME.IＣＣＨサイズ > 0) && (dＸ + d速度 + GAME.IＣＣＨサイズ < GAME.I画面幅))
			{
				// The step is applied only if the whole box stays inside 0 to I画面幅; otherwise the
				// character stays where it is rather than being clamped.
				dＸ+= d速度;
			}
		}
		
		public void Damage(int iダメージ)
		{
			if (b無敵フラグ == false)
			{
				iＨＰ -= iダメージ;
				// Negative damage heals but is capped at IＣ最大ＨＰ: with a maximum of 10, HP 9 and
				// Damage(-3) ends at 10. Any call while not invincible, healing included, starts
				// invincibility and queues the damage sound.
				if (iＨＰ > GAME.IＣ最大ＨＰ) iＨＰ = GAME.IＣ最大ＨＰ;
					
				if (iＨＰ <= 0)
				{
					iＨＰ = 0;
					if (GAME.b逢瀬フラグ)
					{
						GAME.EventReady(GAME.Iイベント＿ゲームクリア２);
					}
					else
					{
						if (iタイプ == 0)
						{
							GAME.EventReady(GAME.Iイベント＿織姫ＨＰ０);
						}
						else
						{
							GAME.EventReady(GAME.Iイベント＿彦星ＨＰ０);
						}
					}
				}
				b無敵フラグ = true;
				i無敵カウンタ = 0;
				GAME.seＳＥ.FlagOn(GAME.IＳＥ＿Ｃダメージ);
			}
		}
		
		public void Draw()
		{
			if (b無敵フラグ) DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 127);
			
			// Facing -1 draws frame 0 unchanged; any other facing draws it mirrored.
			if (i向き == -1)
				DX.DrawGraph((int)(dＸ - GAME.IＣＣＨサイズ),(int)(dＹ - GAME.IＣＣＨサイズ),GAME.iキャラＧＨ[iタイプ,0],DX.TRUE);
            else
				DX.DrawTurnGraph((int)(dＸ - GAME.IＣＣＨサイズ),(int)(dＹ - GAME.IＣＣＨサイズ),GAME.iキャラＧＨ[iタイプ,0],DX.TRUE);

			
			if (b無敵フラグ) DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND,0);
		}
	}
	
	class BGM
	{
		private int[]	iＢＧＭＳＨ = new int[GAME.IＢＧＭＳＨ最大数] ;

		public void Load()
		{
            iＢＧＭＳＨ[0] = DX.LoadSoundMem(@"sound\tanabatasama1.ogg");
            iＢＧＭＳＨ[1] = DX.LoadSoundMem(@"sound\tanabatasama2.ogg");
		}
		
		/// <summary>
		/// Stops every loaded track first, so only one track loops at a time.
		/// </summary>
		public void Play(int iＢＧＭ番号)
		{
			Stop();
			DX.PlaySoundMem(iＢＧＭＳＨ[iＢＧＭ番号],DX.DX_PLAYTYPE_LOOP);
		}
		
		public void Stop()
		{
			for (int i = 0 ; i < GAME.IＢＧＭＳＨ最大数 ; i++)
			{
				if (DX.CheckSoundMem(iＢＧＭＳＨ[i]) == 1)
				{
					DX.StopSoundMem(iＢＧＭＳＨ[i]);
				}
			}
		}
		
		public void Stop(int iＢＧＭ番号)
		{
			DX.StopSoundMem(iＢＧＭＳＨ[iＢＧＭ番号]);
		}
	}
	
	class SE
	{
		private int[]	iＳＥＳＨ = new int[GAME.IＳＥＳＨ最大数];
		private bool[]	bＳＥフラグ = new bool[GAME.IＳＥＳＨ最大数];

			
		public SE()
		{
			for (int i = 0 ; i < GAME.IＳＥＳＨ最大数 ; i++)
			{
				bＳＥフラグ[i] = false;
			}
		}
		
		public void Load()
		{
            iＳＥＳＨ[GAME.IＳＥ＿セレクト] = DX.LoadSoundMem(@"sound\select.wav");  //選択音
            iＳＥＳＨ[GAME.IＳＥ＿決定] = DX.LoadSoundMem(@"sound\decide.wav");  //決定音
            iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[0]] = DX.LoadSoundMem(@"sound\shot.wav");        //ショット音
            iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[1]] = DX.LoadSoundMem(@"sound\laser2.wav");      //レーザー音
            iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[2]] = DX.LoadSoundMem(@"sound\capture.wav");     //リフレクト音
            iＳＥＳＨ[GAME.IＳＥ＿爆発] = DX.LoadSoundMem(@"sound\explosion.wav"); //爆発音
            iＳＥＳＨ[GAME.IＳＥ＿Ｐダメージ] = DX.LoadSoundMem(@"sound\pdamage.wav");    //自機ダメージ音
            iＳＥＳＨ[GAME.IＳＥ＿Ｃダメージ] = DX.LoadSoundMem(@"sound\cdamage.wav");    //防衛ダメージ音
            iＳＥＳＨ[GAME.IＳＥ＿Ｅダメージ] = DX.LoadSoundMem(@"sound\edamage.wav");      //敵ダメ音

            // These three effects get set volumes; the others keep their default volume.
            DX.ChangeVolumeSoundMem(30, iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[0]]);
            DX.ChangeVolumeSoundMem(60, iＳＥＳＨ[GAME.IＳＥ＿Ｐ弾[1]]);
            DX.ChangeVolumeSoundMem(60, iＳＥＳＨ[GAME.IＳＥ＿Ｅダメージ]);

        }
		
		/// <summary>
		/// Requests within one frame merge, so one sound plays once however many times it is
		/// flagged.
		/// </summary>
		public void FlagOn(int iＳＥ番号)
		{
			bＳＥフラグ[iＳＥ番号] = true;
		}
		
		/// <summary>
		/// Restarts a sound that is still playing instead of layering a second copy, then clears
		/// its flag.
		/// </summary>
		public void Play()
		{
			for (int i = 0 ; i < GAME.IＳＥＳＨ最大数 ; i++)
			{
				if (bＳＥフラグ[i])
				{
					if (DX.CheckSoundMem(iＳＥＳＨ[i]) == 1)
					{
						DX.StopSoundMem(iＳＥＳＨ[i]);
					}
					DX.PlaySoundMem(iＳＥＳＨ[i], DX.DX_PLAYTYPE_BACK); 
					bＳＥフラグ[i] = false;
				}
			}
		}
		public void Play(int iＳＥ番号)
		{
			if (DX.CheckSoundMem(iＳＥＳＨ[iＳＥ番号]) == 1)
			{
				DX.StopSoundMem(iＳＥＳＨ[iＳＥ番号]);
			}
			DX.PlaySoundMem(iＳＥＳＨ[iＳＥ番号], DX.DX_PLAYTYPE_BACK);
		}
	}
	
	class KEYCONFIG
	{
		private const int	Iキー数 = 10 ;
		private const int	I有効キー数 = 6 ;
		
		private string[]	Sボタン名 = {"決定", "キャンセル", "ショット","レーザー","リフレクト","ポーズ","","","",""};
		
		/// <summary>
		/// Each slot holds a single DX.PAD_INPUT bit. i保存キー is the copy from the last load or save,
		/// which Reset restores.
		/// </summary>
		public int[] iキー = new int[Iキー数];
		public int[]	i保存キー = new int[Iキー数];
		
		public int GetValidKeyNum() { return I有効キー数; }
		public string GetButtonName(int i番号) { return Sボタン名[i番号]; }
		
		public int init()
		{
			if (ReadKeyConfigData() == -1)
			{
				return -1;
			}
			Backup();
			return 0;
		}
		
		private void Backup()
		{
			for (int	i = 0 ; i < Iキー数 ; i++)
				i保存キー[i] = iキー[i];
		}
		
		/// <summary>
		/// Takes the lowest-numbered pressed pad bit from 1 to 10. With no bit set it returns -1
		/// and leaves the binding unchanged.
		/// </summary>
		public int Set(int i番号, int i入力)
		{
			if ((i入力 & DX.PAD_INPUT_1) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_1;
			}
			else if ((i入力 & DX.PAD_INPUT_2) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_2;
			}
			else if ((i入力 & DX.PAD_INPUT_3) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_3;
			}
			else if ((i入力 & DX.PAD_INPUT_4) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_4;
			}
			else if ((i入力 & DX.PAD_INPUT_5) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_5;
			}
			else if ((i入力 & DX.PAD_INPUT_6) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_6;
			}
			else if ((i入力 & DX.PAD_INPUT_7) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_7;
			}
			else if ((i入力 & DX.PAD_INPUT_8) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_8;
			}
			else if ((i入力 & DX.PAD_INPUT_9) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_9;
			}
			else if ((i入力 & DX.PAD_INPUT_10) != 0)
			{
				iキー[i番号] = DX.PAD_INPUT_10;
			}
			else return -1;
			return 0;
		}
		
		public void Reset()
		{
			for (int	i = 0 ; i < Iキー数 ; i++)
				iキー[i] = i保存キー[i];
		}
		
		/// <summary>
		/// Turns the stored bit into a button number from 1 to 10, or -1 for any other value such
		/// as 0.
		/// </summary>
		public int GetButtonNo(int i番号)
		{
			switch (iキー[i番号])
			{
			case DX.PAD_INPUT_1: return 1;
			case DX.PAD_INPUT_2: return 2;
			case DX.PAD_INPUT_3: return 3;
			case DX.PAD_INPUT_4: return 4;
			case DX.PAD_INPUT_5: return 5;
			case DX.PAD_INPUT_6: return 6;
			case DX.PAD_INPUT_7: return 7;
			case DX.PAD_INPUT_8: return 8;
			case DX.PAD_INPUT_9: return 9;
			case DX.PAD_INPUT_10: return 10;
			}
			return -1;
		}
		
		private int ReadKeyConfigData()
		{
			FileStream		fs;
			StreamReader	sr;
			string[]		stArray = {""};
			int				i ;
			
			i = 0;
			for (int j = 0 ; j < Iキー数 ; j++)
			{
				iキー[j] = 0;
			}
			try
			{
				using (fs = new FileStream(@"data\KeyConfig.csv", FileMode.Open, FileAccess.Read))
				using (sr = new StreamReader(fs, Encoding.GetEncoding("Shift_JIS")))
				{
					while (sr.Peek() != -1)
					{
						// Parsing stops at a row whose first field is empty once quotes are
						// removed, and rows starting with # are skipped. Other rows fill slots in
						// file order from their second field; the first-field number is ignored.
						stArray = sr.ReadLine().Split(',');
						//終了行判定
						if (stArray[0].Replace("\"", string.Empty) == string.Empty) break;
						
						//キーコンフィグ行の場合
						if (stArray[0].Replace("\"", string.Empty).Substring(0,1) != "#") 
						{
							iキー[i] = int.Parse(stArray[1]);
							i++;
						}
					}
				}
			}
			catch (FileNotFoundException)	//初期化
			{
				// A missing file is not an error: defaults are filled in and 0 is returned.
				iキー[0] = DX.PAD_INPUT_1;
				iキー[1] = DX.PAD_INPUT_1;
				iキー[2] = DX.PAD_INPUT_2;
				iキー[3] = DX.PAD_INPUT_3;
				iキー[4] = DX.PAD_INPUT_4;
				iキー[5] = DX.PAD_INPUT_7;
				iキー[6] = DX.PAD_INPUT_6;
				iキー[7] = DX.PAD_INPUT_7;
				iキー[8] = DX.PAD_INPUT_8;
				iキー[9] = DX.PAD_INPUT_9;
				return 0;
			}
			catch (Exception e)
			{
				// Any other failure, such as an unparsable value or more rows than slots, shows a
				// message and returns -1, which init passes on.
				MessageBox.Show("キーコンフィグデータ読み込み失敗" + "\n" + e.ToString(),"エラー");
				return -1;
			}
			sr.Close();
			fs.Close();
			
			return 0;
		}
		
		public int SaveKeyConfigData()
		{
			FileStream		fs;
			StreamWriter	sw;
			
			try
			{
				fs = new FileStream(@"data\KeyConfig.csv", FileMode.Create, FileAccess.Write);
				sw = new StreamWriter(fs, Encoding.GetEncoding("Shift_JIS"));
				// The header starts with # so the reader skips it. The rows follow slot order,
				// which is the order the reader fills them.
				sw.WriteLine("#番号,値,備考");
				for (int i = 0 ; i < Iキー数 ; i++)
				{
				    sw.WriteLine(i.ToString() + ","     //番号
					+ iキー[i].ToString() + ","			//値
					+ Sボタン名[i]			//備考
					);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("キーコンフィグデータ書き込み失敗" + "\n" + e.ToString(),"エラー");
				return -1;
			}
			sw.Close();
			fs.Close();
			// Only after a successful write does the backup move, so Reset returns to the saved
			// bindings.
			Backup();
			return 0 ;
		}
	}
}
