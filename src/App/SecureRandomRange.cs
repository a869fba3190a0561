/*
 * Pairs the random generator base, built from a .NET cryptographic random provider and a capacity,
 * with an Alphabet owner and a length, both fixed at construction; also declares a message-only
 * seed exception.
 */
using System;

namespace App
{
    class SecureRandomRange : RandomGeneratorBase
    {
        readonly Alphabet owner;
        readonly int length;

        /// <summary>
        /// The random provider and capacity go only to the base constructor; this class keeps
        /// neither itself.
        /// </summary>
        internal SecureRandomRange(
            Alphabet owner,
            System.Security.Cryptography.RNGCryptoServiceProvider random,
            int capacity,
            int length
        ) : base(random, capacity)
        {
            this.owner = owner;
            this.length = length;
        }
        internal Alphabet Owner
        {
            get
            {
                return this.owner;
            }
        }
        internal int Length
        {
            get
            {
                return this.length;
            }
        }
    }
    public class SeedException : Exception
    {
        public SeedException(string message)
            : base(message)
        {
        }
    }
}
