/*
 * Base exception for the Zenlerix layer; its constructors are internal, so only this assembly
 * creates the exceptions, including the fixed-message binary-data one.
 */
using System;

namespace SelreTo.Zenlerix
{
    public class ZenlerixException : Exception
    {
        internal ZenlerixException(string message) : base(message)
        {
        }
    }

    public class BinaryDataWithZerosException : ZenlerixException
    {
        internal BinaryDataWithZerosException() : base("Zenlerix version 2 doesn't support binary data with zeros inside it")
        {
        }
    }
}
