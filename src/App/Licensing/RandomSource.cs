/*
 * Pairs a cryptographic random number provider with a sample count and checks both once in the
 * constructor, so code that later reads Provider and SampleCount does not need to check them
 * again.
 */
using System;

using App.Licensing;

using PSPMCalc;

namespace App.Licensing
{
    internal class RandomSource : object
    {
        private System.Security.Cryptography.RNGCryptoServiceProvider provider;
        private int sampleCount;

        internal RandomSource(System.Security.Cryptography.RNGCryptoServiceProvider provider, int sampleCount) : base()
        {
            // A null provider is rejected before anything is stored.
            if (provider == null)
            {
                throw new ArgumentNullException(StringTable.Get(8840));
            }
            // The count must reach a lower bound taken from NumericConstants; otherwise
            // ArgumentException is thrown before either field is set.
            if (sampleCount < NumericConstants.Get(15808))
            {
                throw new ArgumentException(StringTable.Get(8853), StringTable.Get(8920));
            }
            this.provider = provider;
            this.sampleCount = sampleCount;
        }

        internal System.Security.Cryptography.RNGCryptoServiceProvider Provider
        {
            get { return this.provider; }
        }

        internal int SampleCount
        {
            get { return this.sampleCount; }
        }
    }
}
