/*
 * Exception that carries only a message, handed unchanged to the base Exception.
 */
using System;

class MergeException : Exception
{
    public MergeException(string message)
        : base(message)
    {
    }
}
