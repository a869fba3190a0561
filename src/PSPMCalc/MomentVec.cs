/*
 * Holds a moment as both components (mx, my) and polar form (resultant, theta), stored in four
 * separate fields that nothing keeps in step automatically. The polar constructor derives the
 * components with cos and sin. The TPoint constructor derives the resultant and picks theta by
 * quadrant from acos of |my|/resultant. Rotate and FactorMoment compute new components and rebuild
 * all four fields through that TPoint constructor, while ReverseMx and ReverseResultant each
 * change a single field only.
 */
using System;

namespace PSPMCalc
{
    /// <summary>
    /// ベクトルモーメントを定義します。
    /// </summary>
    public class MomentVec
    {
        private double resultantValue;
        private double thetaValue;
        private double mxValue;
        private double myValue;
        /// <summary>
        /// 新規の <see cref="MomentVec"/> オブジェクトを生成します。
        /// </summary>
        /// <param name="resultant">モーメントの大きさを表す数値です。</param>
        /// <param name="theta">モーメントの角度を表す数値です。</param>
        public MomentVec(double resultant = 0, double theta = 0)
        {
            this.resultant = resultant;
            this.theta = theta;
            this.mx = resultant * Math.Cos(theta);
            this.my = resultant * Math.Sin(theta);
        }
        public MomentVec(TPoint bm)
        {
            this.mx = bm.X;
            this.my = bm.Y;
            this.resultant = Math.Sqrt(mx * mx + my * my);
            // A zero vector has no direction, so theta is set to π/2 and the quadrant tests are
            // skipped.
            if (this.resultant == 0)
            {
                this.theta = (Math.PI / 2);
                return;
            }
            // Tracing (3,4): resultant is 5 and pitch is 0.8, so the first branch gives theta =
            // acos(0.8) ≈ 0.6435.
            var pitch = Math.Abs(my) / this.resultant;
            if (mx >= 0)
            {
                if (my >= 0)
                {
                    this.theta = Math.Acos(pitch);
                    return;
                }
            }
            // The tests are checked in order, so a component of exactly zero takes the first
            // branch that matches. For example, (0,-2) fails the first two blocks and gets π +
            // acos(1) = π.
            if (mx <= 0)
            {
                if (my >= 0)
                {
                    this.theta = (Math.PI / 2) - Math.Acos(pitch);
                    return;
                }

            }
            if (mx <= 0)
            {
                if (my <= 0)
                {
                    this.theta = (Math.PI) + Math.Acos(pitch);
                    return;
                }
            }
            if (mx >= 0)
            {
                if (my <= 0)
                {
                    this.theta = (Math.PI * 3 / 2) - Math.Acos(pitch);
                }
            }
        }

        /// <summary>
        /// モーメントの大きさを表す数値を取得/設定します。
        /// </summary>
        public double resultant
        {
            get { return this.resultantValue; }
            set { this.resultantValue = value; }
        }

        /// <summary>
        /// モーメントの角度を表す数値を取得/設定します。
        /// </summary>
        public double theta
        {
            get { return this.thetaValue; }
            set { this.thetaValue = value; }
        }

        /// <summary>
        /// モーメントのX軸成分を取得/設定します。
        /// </summary>
        public double mx
        {
            get { return this.mxValue; }
            set { this.mxValue = value; }
        }

        /// <summary>
        /// モーメントのY軸成分を取得/設定します。
        /// </summary>
        public double my
        {
            get { return this.myValue; }
            set { this.myValue = value; }
        }

        /// <summary>
        /// モーメントの角度を変更します。
        /// </summary>
        /// <param name="rotation">変更する角度を指定します。反時計回りの場合は、正数、時計回りの場合は、負数を入力します。</param>
        public void Rotate(double rotation)
        {
            // Applies the standard rotation matrix to the current components; both lines read the
            // old mx and my before any field changes.
            double mx = this.mx * Math.Cos(rotation) - this.my * Math.Sin(rotation);
            double my = this.mx * Math.Sin(rotation) + this.my * Math.Cos(rotation);
            // Building a MomentVec from the rotated components recomputes the resultant and theta
            // as well, instead of only adding the rotation to theta.
            var value = new MomentVec(new TPoint(mx, my));
            this.mx = value.mx;
            this.my = value.my;
            this.resultant = value.resultant;
            this.theta = value.theta;
        }

        /// <summary>
        /// モーメントのX軸方向のみ逆向きに反転させます。
        /// </summary>
        public void ReverseMx()
        {
            // Only mx changes here; resultant, theta and my keep their values.
            this.mx = -this.mx;
        }

        /// <summary>
        /// モーメントの大きさを逆向きに反転させます。
        /// </summary>
        public void ReverseResultant()
        {
            // Only the resultant's sign flips; mx, my and theta keep their values.
            this.resultant = -this.resultant;
        }

        /// <summary>
        /// モーメントの大きさを変更します。向きは変更しません。
        /// </summary>
        /// <param name="factor">モーメントの大きさを乗じる数値を設定します。</param>
        public void FactorMoment(double factor)
        {
            // Scales both components and recomputes the polar form. For example, a factor of 2
            // turns (3,4) into (6,8) with resultant 10. A negative factor still yields a
            // non-negative resultant, because the square root is taken, and theta moves to the
            // opposite quadrant.
            var value = new MomentVec(new TPoint(this.mx * factor, this.my * factor));
            this.mx = value.mx;
            this.my = value.my;
            this.resultant = value.resultant;
            this.theta = value.theta;
        }
    }
}
