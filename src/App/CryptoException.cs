/*
 * Defines three exception types; each takes only a message, passes it straight to the base
 * Exception, and adds no other state.
 */
using System;

namespace App
{
    public class CryptoException : Exception
    {
        public CryptoException(string message)
            : base(message)
        {
        }
    }
    public class RandomSourceException : Exception
    {
        public RandomSourceException(string message)
            : base(message)
        {
        }
    }
    public class KeyGenerationException:Exception
    {
        public KeyGenerationException(string message)
            : base(message)
        {
        }
    }
}
