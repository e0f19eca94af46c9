/*
 * Carries one lookup entry as an attribute and value pair.
 */
using System;

namespace DralaVio.Core.Transfer
{
    public class TransferLookupValue
    {
        public string Attribute { get; set; }
        public string Value { get; set; }
    }
}
