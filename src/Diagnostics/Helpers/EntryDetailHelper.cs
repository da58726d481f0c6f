/*
 * Both checks and the conversion start from the same Base64 decoding, which gives null for blank
 * or malformed text, so such a message fails both checks. The GZip check looks at the two magic
 * bytes, and the serialization check compares the fixed header record. ConvertText either unzips
 * the bytes as UTF-8 text, or deserializes them and walks the object graph through Describe, which
 * gathers one line per value into a shared list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    /// <summary>
    /// Recognizes log messages that hold Base64 of GZip data or of a BinaryFormatter stream, and
    /// turns them into readable text.
    /// </summary>
    public class EntryDetailHelper
    {
        /// <summary>
        /// The first bytes of a BinaryFormatter stream: its header record, version 1.0.
        /// </summary>
        private static readonly byte[] _serializationHeader = { 0, 1, 0, 0, 0, 255, 255, 255, 255, 1, 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>
        /// The constructor is private, so Instance is the only object of this class.
        /// </summary>
        private EntryDetailHelper()
        {
        }

        public static EntryDetailHelper Instance { get; } = new EntryDetailHelper();

        public bool MessageIsZipped(string message)
        {
            byte[] data = Decode(message);
            // 0x1F 0x8B are the GZip magic bytes; at least three bytes are needed, so a bare
            // signature does not count.
            return data != null && data.Length > 2 && data[0] == 0x1F && data[1] == 0x8B;
        }

        public bool MessageIsBinarySerialized(string message)
        {
            byte[] data = Decode(message);
            // The data must be longer than the header, so a header with nothing after it does not
            // count.
            return data != null && data.Length > _serializationHeader.Length && data.Take(_serializationHeader.Length).SequenceEqual(_serializationHeader);
        }

        /// <summary>
        /// Zipped: the unzipped text. Serialized: the object's public fields and properties, one a
        /// line, nested objects indented down to levels deep, and the items of arrays and
        /// collections only when showArrays.
        /// </summary>
        public string ConvertText(string message, ConversionType conversionType, int levels, bool showArrays)
        {
            // Decode gives null for blank or non-Base64 text, and MemoryStream throws on a null
            // buffer, so the message should pass one of the checks first.
            using (var stream = new MemoryStream(Decode(message)))
            {
                if (conversionType == ConversionType.Zipped)
                {
                    using (var reader = new StreamReader(new GZipStream(stream, CompressionMode.Decompress), Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
                var lines = new List<string>();
                // The root has no name and depth 0, so its first line is just its type name.
                Describe(lines, null, new BinaryFormatter().Deserialize(stream), 0, levels, showArrays);
                return string.Join(Environment.NewLine, lines);
            }
        }

        private static byte[] Decode(string message)
        {
            try
            {
                // Blank text gives null without decoding; text that is not Base64 gives null
                // through the caught FormatException.
                return string.IsNullOrWhiteSpace(message) ? null : Convert.FromBase64String(message.Trim());
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static void Describe(List<string> lines, string name, object value, int depth, int levels, bool showArrays)
        {
            // Two spaces per level: a field Name at depth 2 starts with four spaces and "Name = ".
            string indent = new string(' ', depth * 2) + (name == null ? string.Empty : name + " = ");
            Type type = value == null ? null : value.GetType();
            // Values that print well through ToString end the recursion on one line, and null
            // prints as "null".
            if (value == null || type.IsPrimitive || type.IsEnum || value is string || value is decimal || value is DateTime || value is Guid || value is TimeSpan)
            {
                lines.Add(indent + (value ?? "null"));
                return;
            }
            lines.Add(indent + type.Name);
            // Children are listed only above the limit: with levels 3, an object at depth 3 shows
            // just its type name, and with levels 0 only the root's type appears.
            if (depth >= levels)
            {
                return;
            }
            // Strings were handled above, so this catches arrays, lists and dictionaries; without
            // showArrays only their type name line remains, and their own fields and properties
            // are never listed.
            if (value is IEnumerable)
            {
                int index = 0;
                if (showArrays)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        Describe(lines, "[" + index++ + "]", item, depth + 1, levels, showArrays);
                    }
                }
                return;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Describe(lines, field.Name, field.GetValue(value), depth + 1, levels, showArrays);
            }
            // Indexers are skipped because they need arguments; a getter that throws shows its
            // innermost exception message as the value, so one failing property does not end the
            // listing.
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                object propertyValue;
                try
                {
                    propertyValue = property.GetValue(value);
                }
                catch (Exception ex)
                {
                    propertyValue = ex.GetBaseException().Message;
                }
                Describe(lines, property.Name, propertyValue, depth + 1, levels, showArrays);
            }
        }
    }
}
