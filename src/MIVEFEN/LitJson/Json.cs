using System;
using System.Collections;
using System.Collections.Specialized;
using LitJson;

namespace MIVEFEN.LitJson
{
    /// <summary>
    /// Creates an empty wrapper for the reader to fill.
    /// </summary>
    public delegate IJsonWrapper WrapperFactory();

    /// <summary>
    /// Writes a value of any type to the writer.
    /// </summary>
    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    /// <summary>
    /// Creates an instance with no arguments.
    /// </summary>
    internal delegate object FactoryFunc();

    public delegate T FactoryFunc<T>();

    /// <summary>
    /// Converts a parsed value into a target type.
    /// </summary>
    internal delegate object ImporterFunc(object input);

    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);



    /// <summary>
    /// A JSON value acting as list, dictionary or scalar; the Is flags tell which access is valid.
    /// </summary>
    public interface IJsonWrapper : IList, ICollection, IDictionary, IEnumerable, IOrderedDictionary
    {
        bool IsObject { get; }
        bool IsArray { get; }
        bool IsString { get; }
        bool IsNatural { get; }
        bool IsReal { get; }
        bool IsBoolean { get; }

        JsonType GetJsonType();
        string GetString();
        long GetNatural();
        double GetReal();
        bool GetBoolean();

        void SetJsonType(JsonType type);
        void SetString(string val);
        void SetNatural(long val);
        void SetReal(double val);
        void SetBoolean(bool val);

        string ToJson();
        void ToJson(JsonWriter writer);
    }

    /// <summary>
    /// Determines if a field or property is ignored during serialization and
    /// deserialization.
    /// </summary>
    [Flags]
    public enum JsonIgnoreWhen
    {
        /// <summary>
        /// Always serialize and deserialize.
        /// </summary>
        Never = 0,
        /// <summary>
        /// Ignore the member when serializing.
        /// </summary>
        Serializing = 1,
        /// <summary>
        /// Ignore the member when deserializing.
        /// </summary>
        Deserializing = 2,
    }
}
