/*
 * Holds a signed 128-bit two's-complement integer split into a signed upper word and a lower word
 * whose 64 bits are read as unsigned. Addition carries out of the lower word, and subtraction adds
 * the negation. Multiplication widens two longs, and division does 128 rounds of
 * shift-and-subtract on the magnitudes. The result's sign is applied afterwards for both. A
 * control in the same namespace exposes a payload object and paints through helper calls.
 */
namespace App {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Security;
	using System.Windows.Forms;
	internal struct FixedPoint {
		private long high;
		private long low;
		/// <summary>
		/// Sign-extends the long, so -5 becomes high -1 and low -5, and the 128-bit value still
		/// equals -5.
		/// </summary>
		public FixedPoint(long low)
		: this(){
			this.low = low;
			if (low < 0L) {
				this.high = -1L;
			}
			else {
				this.high = 0L;
			}
		}
		public FixedPoint(long low, long high)
		: this(){
			this.low = low;
			this.high = high;
		}
		public FixedPoint(FixedPoint value)
		: this(){
			this.high = value.high;
			this.low = value.low;
		}
		public bool IsNegative() {
			return high < 0L;
		}
		/// <summary>
		/// Two values are equal only when both words match, since the representation of each value
		/// is unique.
		/// </summary>
		public static bool operator ==(FixedPoint left, FixedPoint right) {
			if (left.high == right.high) {
				return left.low == right.low;
			}
			return false;
		}
		public static bool operator !=(FixedPoint left, FixedPoint right) {
			return !(left == right);
		}
		public override bool Equals(object obj) {
			if (obj == null || !(obj is FixedPoint)) {
				return false;
			}
			FixedPoint other;
			if ((other = (FixedPoint)obj).high == high) {
				return other.low == low;
			}
			return false;
		}
		/// <summary>
		/// Combines helper results computed from each word with XOR, so values equal under Equals
		/// hash alike.
		/// </summary>
		public override int GetHashCode() {
			return CacheHolder11.c98170c64469966f3efe66a87af0f4c48(ref high) ^ CacheHolder11.c98170c64469966f3efe66a87af0f4c48(ref low);
		}
		/// <summary>
		/// The upper words are compared as signed; only when they tie are the lower words compared
		/// as unsigned, because the lower word carries no sign.
		/// </summary>
		public static bool operator >(FixedPoint left, FixedPoint right) {
			if (left.high != right.high) {
				return left.high > right.high;
			}
			return (ulong)left.low > (ulong)right.low;
		}
		public static bool operator <(FixedPoint left, FixedPoint right) {
			if (left.high != right.high) {
				return left.high < right.high;
			}
			return (ulong)left.low < (ulong)right.low;
		}
		/// <summary>
		/// The lower words are added with wraparound, and an unsigned sum smaller than an addend
		/// means a carry. For example, low all ones plus 1 gives 0, which is below 1, so high gains
		/// 1.
		/// </summary>
		public static FixedPoint operator +(FixedPoint left, FixedPoint right) {
			unchecked {
				left.high = left.high + right.high;
				left.low = left.low + right.low;
				if ((ulong)left.low < (ulong)right.low) {
					left.high = left.high + 1L;
				}
				return left;
			}
		}
		public static FixedPoint operator -(FixedPoint left, FixedPoint right) {
			return left + (-right);
		}
		/// <summary>
		/// Two's-complement negation: with low zero only high is negated; otherwise low becomes
		/// -low and high becomes ~high. For example, 1 (0, 1) becomes (-1, -1), which is -1.
		/// </summary>
		public static FixedPoint operator -(FixedPoint value) {
			if (value.low == 0L) {
				if (value.high == 0L) {
					return value;
				}
				return new FixedPoint(0L, -value.high);
			}
			return new FixedPoint(-value.low, ~value.high);
		}
		/// <summary>
		/// Multiplies the magnitudes using 32-bit halves and then negates when exactly one input
		/// was negative. For example, (-3, 4) gives lowProduct 12, and negation turns that into low
		/// -12, high -1.
		/// </summary>
		public static FixedPoint MultiplyRaw(long left, long right) {
			int negate = ((left < 0) ^ (right < 0)) ? 1 : 0;
			if (left < 0) {
				left = -left;
			}
			if (right < 0) {
				right = -right;
			}
			unchecked {
				ulong leftHigh = (ulong)left >> 32;
				ulong leftLow = (ulong)left & 0xFFFFFFFFUL;
				ulong rightHigh = (ulong)right >> 32;
				ulong rightLow = (ulong)right & 0xFFFFFFFFUL;
				ulong highProduct = leftHigh * rightHigh;
				ulong lowProduct = leftLow * rightLow;
				// For magnitudes below 2^63 each half is below 2^32 and each cross term is below
				// 2^63, so their sum fits in a ulong.
				ulong crossProduct = leftHigh * rightLow + leftLow * rightHigh;
				long resultLow;
				// The upper 32 bits of the cross term go into the upper word, and the lower 32
				// bits are shifted into the lower word.
				long resultHigh = (long)(highProduct + crossProduct / 4294967296uL);
				resultLow = (long)crossProduct * 4294967296L;
				resultLow += (long)lowProduct;
				if ((ulong)resultLow < lowProduct) {
					resultHigh += 1L;
				}
				FixedPoint result = new FixedPoint(resultLow, resultHigh);
				if (negate == 0) {
					return result;
				}
				return -result;
			}
		}
		/// <summary>
		/// Truncates toward zero: it divides the magnitudes and then applies the combined sign. A
		/// divisor larger than the dividend gives 0 at once.
		/// </summary>
		public static FixedPoint operator /(FixedPoint dividend, FixedPoint divisor) {
			if (divisor.low == 0L) {
				if (divisor.high == 0L) {
					throw new DivisionError(StringTable.cc53210c633ba2180255e012b0c7b00a4(2353));
				}
			}
			int negate = ((divisor.high < 0) ^ (dividend.high < 0)) ? 1 : 0;
			FixedPoint quotient = new FixedPoint(dividend);
			FixedPoint negatedDivisor = new FixedPoint(divisor);
			if (quotient.high < 0L) {
				quotient = -quotient;
			}
			if (negatedDivisor.high < 0L) {
				negatedDivisor = -negatedDivisor;
			}
			if (negatedDivisor > quotient) {
				return new FixedPoint(0L);
			}
			// The divisor is held negated so each trial subtraction is an addition, and a
			// non-negative difference means the divisor fit.
			negatedDivisor = -negatedDivisor;
			FixedPoint remainder = new FixedPoint(0L);
			// Each of the 128 rounds shifts the top bit of the quotient into the remainder and
			// shifts a 0 into the quotient. That bit becomes 1 when the subtraction succeeds.
			for (int i = 0; i < 128; i++) {
				remainder.high = remainder.high << 1;
				if (remainder.low < 0L) {
					remainder.high = remainder.high + 1L;
				}
				remainder.low = remainder.low << 1;
				if (quotient.high < 0L) {
					remainder.low = remainder.low + 1L;
				}
				quotient.high = quotient.high << 1;
				if (quotient.low < 0L) {
					quotient.high = quotient.high + 1L;
				}
				quotient.low = quotient.low << 1;
				FixedPoint difference = remainder + negatedDivisor;
				if (difference.high >= 0L) {
					remainder = difference;
					quotient.low = quotient.low + 1L;
				}
			}
			if (negate == 0) {
				return quotient;
			}
			return -quotient;
		}
		/// <summary>
		/// When its sign bit is set, the lower word is read as unsigned by adding 2^64. Negative
		/// values are converted by their magnitude and then negated.
		/// </summary>
		public double ToDouble() {
			if (high < 0L) {
				FixedPoint positive = new FixedPoint(this);
				positive = -positive;
				if (positive.low < 0L) {
					return (0.0 - (double)positive.low) - Math.Pow(2.0, 64.0) - (double)positive.high * Math.Pow(2.0, 64.0);
				}
				return (0.0 - (double)positive.low) - (double)positive.high * Math.Pow(2.0, 64.0);
			}
			if (low < 0L) {
				return (double)low + Math.Pow(2.0, 64.0) + (double)high * Math.Pow(2.0, 64.0);
			}
			return (double)low + (double)high * Math.Pow(2.0, 64.0);
		}
	}
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class PlotControl : Control {
		/// <summary>
		/// Created with the control; no shown code reassigns it, so Model keeps returning this
		/// instance.
		/// </summary>
		private EncryptedPayload model = new EncryptedPayload();
		[Browsable(false)]
		public EncryptedPayload Model {
			get {
				return model;
			}
		}
		public PlotControl() {
		}

		/// <summary>
		/// Passes the control and the event arguments to a helper first. It then hands values from
		/// both, a looked-up string and a point built from two table constants to another helper.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			InstanceHolder073.c98170c64469966f3efe66a87af0f4c48(this, e);
			CacheHolder57.c864355bc172f880392f1ee7397b7e91d(SingletonHolder109.c864355bc172f880392f1ee7397b7e91d(e), StringTable.cc53210c633ba2180255e012b0c7b00a4(7638), SingletonHolder71.c864355bc172f880392f1ee7397b7e91d(this), SingletonHolder55.c98170c64469966f3efe66a87af0f4c48(), new PointF(ConstantTable.ca2d3f372afb0677f9bf38038af73f32f(13576), ConstantTable.ca2d3f372afb0677f9bf38038af73f32f(13580)));
		}
	}
}
