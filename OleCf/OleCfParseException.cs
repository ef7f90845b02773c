/*
 * Parse error that carries an optional byte offset and field name; the defaults of -1 and null
 * mark them as absent.
 */
using System;

namespace OleCf
{
    public class OleCfParseException : Exception
    {
        public OleCfParseException(string message, long offset = -1L, string field = null, Exception inner = null) : base(message, inner)
        {
            Offset = offset;
            Field = field;
        }

        public long Offset { get; }

        public string Field { get; }
    }
}
