using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Permissions;
namespace App.Licensing
{
    internal class SeededSource : RandomSource
    {
        private readonly DataSection data;
        private readonly int count;

        internal SeededSource(DataSection data, System.Security.Cryptography.RNGCryptoServiceProvider random, int size, int count) : base(random, size)
        {
            this.data = data;
            this.count = count;
        }

        internal DataSection Data
        {
            get
            {
                return data;
            }
        }

        internal int Count
        {
            get
            {
                return count;
            }
        }
    }
}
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
            // Theta is in radians; resultant 10 with theta 0 gives mx 10 and my 0.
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
            // A zero vector gets theta π/2 and skips the quadrant tests, which would otherwise
            // divide by zero.
            if (this.resultant == 0)
            {
                this.theta = (Math.PI / 2);
                return;
            }
            var pitch = Math.Abs(my) / this.resultant;
            // Each branch returns, so a point on an axis takes the first branch that matches; mx
            // == 0 with my >= 0 always uses the first formula.
            if (mx >= 0)
            {
                if (my >= 0)
                {
                    this.theta = Math.Acos(pitch);
                    return;
                }
            }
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
            double mx = this.mx * Math.Cos(rotation) - this.my * Math.Sin(rotation);
            // Both new components are computed from the old mx and my before either property is
            // assigned, so the second line still sees the unrotated mx.
            double my = this.mx * Math.Sin(rotation) + this.my * Math.Cos(rotation);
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
            // Only mx changes; resultant and theta keep their previous values.
            this.mx = -this.mx;
        }

        /// <summary>
        /// モーメントの大きさを逆向きに反転させます。
        /// </summary>
        public void ReverseResultant()
        {
            // Only resultant changes; mx, my and theta keep their previous values.
            this.resultant = -this.resultant;
        }

        /// <summary>
        /// モーメントの大きさを変更します。向きは変更しません。
        /// </summary>
        /// <param name="factor">モーメントの大きさを乗じる数値を設定します。</param>
        public void FactorMoment(double factor)
        {
            // A negative factor reverses both components, so theta is recomputed for the opposite
            // quadrant while resultant stays non-negative.
            var value = new MomentVec(new TPoint(this.mx * factor, this.my * factor));
            this.mx = value.mx;
            this.my = value.my;
            this.resultant = value.resultant;
            this.theta = value.theta;
        }
    }
}
namespace App.Licensing
{
    internal class EncodedRecord : FlagHolder
    {
        internal readonly DataSection HeadSection;
        internal readonly DataSection BodySection;

        internal EncodedRecord(bool flag, DataSection headSection, DataSection bodySection) : base(flag)
        {
            this.HeadSection = headSection;
            this.BodySection = bodySection;
        }

        internal DataSection Head
        {
            get
            {
                return HeadSection;
            }
        }

        internal DataSection Body
        {
            get
            {
                return BodySection;
            }
        }

        // 'シリアライズ用のバイト列を作成する関数群
        // 'バイト列(長さ付与)書き込み用関数
        internal static int WriteSection(byte[] source, byte[] destination, int offset)
        {
            byte[] lengthBytes = new byte[16];
            lengthBytes = BitConverter.GetBytes((Int16)source.Length);
            // 'バイト列の長さ書き込み
            lengthBytes.CopyTo(destination, offset);
            // The length field takes 16 bytes; the return value is the offset past the payload,
            // e.g. offset 0 with 5 bytes returns 21.
            offset += 16;

            // 'バイト列本体の書き込み
            System.Buffer.BlockCopy(source, 0, destination, offset, source.Length);
            offset += source.Length;

            return offset;
        }

        // 'バイト列(長さ付与)読み込み用関数
        internal static byte[] ReadSection(byte[] source, ref int offset)
        {
            int length = BitConverter.ToInt32(source, offset);
            offset = offset + 16;
            // The check compares against the remaining bytes instead of offset + length, so a
            // large length cannot overflow int. The offset has already moved past the length field
            // when this throws.
            if (length < 0 || offset > source.Length || length > source.Length - offset)
            {
                throw new ArgumentException("Section length is out of range.", "source");
            }
            byte[] buf = new byte[length];
            System.Buffer.BlockCopy(source, offset, buf, 0, length);
            offset = offset + length;

            return buf;
        }

        internal static EncodedRecord Deserialize(byte[] data)
        {
            // Reading starts 16 bytes in, so the first 16 bytes of data are never read as a
            // section.
            int bytesReaded = 16;
            byte[] sinodeBytes = EncodedRecord.ReadSection(data, ref bytesReaded);
            byte[] signatureBytes = EncodedRecord.ReadSection(data, ref bytesReaded);

            // After the two sections come one flag byte and two 8-byte values, so the tail takes
            // 17 bytes from bytesReaded.
            return new EncodedRecord(
                BitConverter.ToBoolean(data, bytesReaded),
                new DataSection(BitConverter.ToInt64(data, bytesReaded + 1), sinodeBytes),
                new DataSection(BitConverter.ToInt64(data, bytesReaded + 9), signatureBytes));
        }
    }

}
