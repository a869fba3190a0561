/*
 * Generates an RSA-style key pair: two probable primes whose product has exactly the requested bit
 * length, then the private exponent and the Chinese-remainder values derived from them.
 * SetRandomSource must be called before Solve, because Solve reads the provider, the bit length,
 * the primality count and the public exponent from the stored SeededSource. Solve returns the
 * public part, which is the modulus and exponent, in an EncodedRecord and every derived value in a
 * SectionState.
 */
using System;
using System.Linq;

using PSPMCalc;

namespace App.Licensing
{
    internal class SectionSolver
    {
        private const int DefaultCertainty = 12;
        private SeededSource source;
        private static readonly DataSection DefaultExponent =
            DataSection.ValueOf(
                NumericConstants.Get(15804));

        public SectionSolver()
            : base()
        {
        }

        internal void SetRandomSource(RandomSource random)
        {
            // A SeededSource is kept as given. Any other RandomSource is wrapped with
            // DefaultExponent and a further value from NumericConstants, and it keeps its own
            // provider and sample count.
            if (random is SeededSource)
            {
                this.source = (SeededSource)(random);
                return;
            }
            this.source = new SeededSource(
                DefaultExponent,
                random.Provider,
                random.SampleCount,
                NumericConstants.Get(15776));
        }

        internal SolveResult Solve()
        {
            DataSection first, second, modulus, privateExponent, exponent, firstLess, secondLess, product;
            int strength = this.source.SampleCount;
            // The two factor lengths always add up to the requested strength, so their product
            // comes close to that bit length. The second loop then checks the length exactly.
            int firstLength = (strength + NumericConstants.Get(15780)) / NumericConstants.Get(15784);
            int secondLength = strength - firstLength;
            exponent = this.source.Data;

            // pick the first factor
            while (true)
            {
                first = new DataSection(firstLength, NumericConstants.Get(15788), this.source.Provider);
                // A candidate congruent to one modulo the exponent is rejected. The gcd test below
                // then requires the exponent and first minus one to be coprime, which is what lets
                // ModInverse succeed later modulo the product of both factors less one.
                if (first.Mod(exponent).Equals(DataSection.One))
                {
                    continue;
                }
                if (!first.IsProbablePrime(this.source.Count))
                {
                    continue;
                }
                if (exponent.Gcd(first.Subtract(DataSection.One)).Equals(DataSection.One))
                {
                    break;
                }
            }

            // pick the second factor until the product has the requested length
            while (true)
            {
                second = new DataSection(secondLength, NumericConstants.Get(15792), this.source.Provider);
                // A second factor equal to the first is drawn again, so the modulus is never a
                // square.
                if (second.Equals(first))
                {
                    continue;
                }
                if (second.Mod(exponent).Equals(DataSection.One))
                {
                    continue;
                }
                if (!second.IsProbablePrime(this.source.Count))
                {
                    continue;
                }
                if (!exponent.Gcd(second.Subtract(DataSection.One)).Equals(DataSection.One))
                {
                    continue;
                }
                // The loop ends only when the product has exactly strength bits. Otherwise first
                // becomes the larger of the two factors and a new second is drawn.
                modulus = first.Multiply(second);
                if (modulus.BitLength == strength)
                {
                    break;
                }
                first = first.Max(second);
            }

            // The factors swap when the comparison falls below a bound from NumericConstants.
            // Product serves only as the temporary for the swap and is reassigned below.
            if (first.CompareTo(second) < NumericConstants.Get(15796))
            {
                product = first;
                first = second;
                second = product;
            }
            // For example, with first 11, second 7 and exponent 13: firstLess is 10, secondLess is
            // 6 and product is 60. The private exponent is 37, because 13*37=481=8*60+1. The
            // remainders are 37 mod 10 = 7 and 37 mod 6 = 1. The coefficient is 8, because 7*8=56,
            // which is one more than 55.
            firstLess = first.Subtract(DataSection.One);
            secondLess = second.Subtract(DataSection.One);
            product = firstLess.Multiply(secondLess);
            privateExponent = exponent.ModInverse(product);
            DataSection firstRemainder = privateExponent.Remainder(firstLess);
            DataSection secondRemainder = privateExponent.Remainder(secondLess);
            DataSection coefficient = second.ModInverse(first);
            // The EncodedRecord holds a flag from NumericConstants together with only the modulus
            // and the exponent. The SectionState carries the full set.
            return new SolveResult(
                new EncodedRecord(
                    NumericConstants.Get(15800) != 0,
                    modulus, exponent),
                new SectionState(modulus, exponent, privateExponent, first, second, firstRemainder, secondRemainder, coefficient));
        }
    }
}
