/*
 * Base exception type that carries nothing beyond a message string.
 */
using System;

namespace Common.Mobile.Exceptions
{
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }
}
