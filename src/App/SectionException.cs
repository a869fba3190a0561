/*
 * Declares an exception that carries only a message, handed unchanged to System.Exception.
 */
using System;

namespace App
{
    class SectionException : System.Exception
    {
        public SectionException(string message) : base(message)
        {
        }
    }
}
