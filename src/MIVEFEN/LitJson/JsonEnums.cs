/*
 * Enumerations for JSON tokens, internal grammar symbols, parse conditions, and JSON value kinds.
 */
namespace MIVEFEN.LitJson
{
    public enum JsonToken
    {
        None,

        Null,
        ObjectStart,
        PropertyName,
        ObjectEnd,
        ArrayStart,
        ArrayEnd,
        Real,
        Natural,
        String,
        Boolean
    }
    /// <summary>
    /// Grammar symbols start one past char.MaxValue, so no symbol's number equals a character code.
    /// Raw characters and symbols can therefore share one integer space without colliding.
    /// </summary>
    internal enum ParserToken
    {
        // Delimiters/special characters
        None = char.MaxValue + 1,
        Number,
        True,
        False,
        Null,
        CharSeq,
        Char,

        // Terminal symbol
        Text,

        // Nonterminal symbols
        Object,
        ObjectPrime,
        Pair,
        PairRest,
        Array,
        ArrayPrime,
        Value,
        ValueRest,
        String,

        // End of input
        End,

        // The empty string
        Epsilon
    }

    /// <summary>
    /// Parse conditions that record whether the parser is inside an array, inside an object, on a
    /// property, or on a value.
    /// </summary>
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
    public enum JsonType
    {
        None,

        Object,
        Array,
        String,
        Natural,
        Real,
        Boolean
    }
}
