/*
 * Stateless collision tests between shapes placed by their centre points.
 */
using System;

namespace tanabata
{
    class FUNC
    {
        //矩形同士の当たり判定
        public static bool HitCheckRR(double dＸ１, double dＹ１, int iサイズＸ１, int iサイズＹ１, double dＸ２, double dＹ２, int iサイズＸ２, int iサイズＹ２)
        {
            // Sizes are half-extents around each centre, and edges that only touch still count as
            // a hit.
            if (dＸ１ - iサイズＸ１ <= dＸ２ + iサイズＸ２ && 
                dＸ１ + iサイズＸ１ >= dＸ２ - iサイズＸ２ && 
                dＹ１ - iサイズＹ１ <= dＹ２ + iサイズＹ２ && 
                dＹ１ + iサイズＹ１ >= dＹ２ - iサイズＹ２)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //円同士の当たり判定
        public static bool HitCheckCC(double dＸ１, double dＹ１, int i半径１, double dＸ２, double dＹ２, int i半径２)
        {
            // Squared distance is compared with the squared radius sum, so no root is taken:
            // centres 3 and 4 apart with radii 2 and 3 give 25 <= 25, a hit.
            if (Math.Pow(dＸ１ - dＸ２, 2) + Math.Pow(dＹ１ - dＹ２, 2) <= Math.Pow(i半径１ + i半径２, 2))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
