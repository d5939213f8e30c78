/*
 * Turns any XmlSerializer-compatible object into a base64 string of indented UTF-8 XML, and turns
 * that string back into an object of a given type. Also converts values such as Font to and from
 * culture-invariant strings through their TypeDescriptor converters. XmlDeserialize must be given
 * the same type that XmlSerialize wrote, or deserialization fails.
 */
namespace ZALNERO.Common.UI.Logic
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    public class Serializer
    {
        public static string XmlSerialize(object o)
        {
            var serializer = new XmlSerializer(o.GetType());

            var ms = new MemoryStream();
            // The XML is indented by five spaces per level before base64 encoding, so the encoded
            // text is larger than compact XML.
            var xTW = new XmlTextWriter(ms, new UTF8Encoding())
                               { Formatting = Formatting.Indented, IndentChar = ' ', Indentation = 5 };
            Exception ex = null;

            try
            {
                serializer.Serialize(xTW, o);

                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception exc)
            {
                // A serialization failure is held here and rethrown in finally, after the writer
                // and stream are closed.
                ex = exc;
            }
            finally
            {
                xTW.Close();
                ms.Close();
                // throw ex if exist
                if (ex != null)
                {
                    throw ex;
                }
            }

            return null;
        }

        public static object XmlDeserialize(string encodedXml, Type type)
        {
            var serializer = new XmlSerializer(type);

            // Invalid base64 throws FormatException here, before the try block.
            var ms = new MemoryStream(Convert.FromBase64String(encodedXml));
            // With a null XmlResolver, the reader does not fetch external DTDs or entities named
            // in the input.
            var xTR = new XmlTextReader(ms) { XmlResolver = null };
            Exception ex = null;

            try
            {
                return serializer.Deserialize(xTR);
            }
            catch (Exception exc)
            {
                ex = exc;
            }
            finally
            {
                xTR.Close();
                // throw ex if exist
                if (ex != null)
                {
                    throw ex;
                }
            }

            return null;
        }

        public static string ToString(Font font)
        {
            return (string) ToString(font, typeof(Font));
        }

        /// <summary>
        /// The converter comes from type, not from o's runtime type. The invariant culture keeps
        /// the text the same on every locale.
        /// </summary>
        public static object ToString(object o, Type type)
        {
            TypeConverter tc = TypeDescriptor.GetConverter(type);
            return tc.ConvertToInvariantString(o);
        }

        public static Font ToFont(string font)
        {
            // Semicolons become commas before parsing, so a font stored as "Arial; 9pt" is read as
            // "Arial, 9pt".
            return (Font) ToObject(font.Replace(';', ','), typeof(Font));
        }

        public static object ToObject(string o, Type type)
        {
            TypeConverter tc = TypeDescriptor.GetConverter(type);
            return tc.ConvertFromInvariantString(o);
        }
    }
}
