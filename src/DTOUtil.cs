/*
 * Reads typed, null-aware values from a SQLite row and round-trips objects through XML strings.
 * Every typed getter goes through getDBValue, which turns a database NULL into a C# null. The
 * numeric, boolean and date getters then convert through IConvertible in the current culture, so a
 * NULL or a non-convertible object gives a null result. The named DTO builders fill DTO fields
 * from a single column. The XML pair serializes and deserializes with XmlSerializer over UTF-8
 * bytes held in memory.
 */
using System;
using System.Text;
using System.Data.SQLite;
using PistolGrip.ixlalio;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace PistolGrip
{
    class DTOUtil
    {
        /// <summary>
        /// rdr[fieldName] looks the column up by name, so the reader must already be positioned on
        /// a row; DBNull becomes null so callers can test with == null.
        /// </summary>
        public static object getDBValue(SQLiteDataReader rdr, string fieldName)
        {
         
            object val = rdr[fieldName];
            if (val == DBNull.Value) return null;
            return val;
        }

        public static string getDBString(SQLiteDataReader rdr, string fieldName)
        {
            // A direct cast, so the column must hold text or NULL; any other stored type throws
            // InvalidCastException.
            return (string)getDBValue(rdr, fieldName);
        }

        public static int? getDBInt(SQLiteDataReader rdr, string fieldName)
        {
            object val = getDBValue(rdr, fieldName);
            IConvertible conv = val as IConvertible;
            if (conv == null) return null;
            // A SQLite integer arrives as a long and ToInt32 narrows it, so 42L gives 42, while a
            // value beyond the int range throws OverflowException; text such as "42" is parsed.
            return conv.ToInt32(System.Globalization.CultureInfo.CurrentCulture);
        }

        public static double? getDBDouble(SQLiteDataReader rdr, string fieldName)
        {
            object val = getDBValue(rdr, fieldName);
            IConvertible conv = val as IConvertible;
            if (conv == null) return null;
            return conv.ToDouble(System.Globalization.CultureInfo.CurrentCulture);
        }

        public static bool? getDBBoolean(SQLiteDataReader rdr, string fieldName)
        {
            object val = getDBValue(rdr, fieldName);
            IConvertible conv = val as IConvertible;
            if (conv == null) return null;
            // Numbers convert as nonzero-is-true, so 0 gives false and 1 gives true; text must
            // read True or False.
            return conv.ToBoolean(System.Globalization.CultureInfo.CurrentCulture);
        }

        public static DateTime? getDBDateTime(SQLiteDataReader rdr, string fieldName)
        {
            object val = getDBValue(rdr, fieldName);
            IConvertible conv = val as IConvertible;
            if (conv == null) return null;
            // Text is parsed with the current culture's date format, so the same stored string can
            // read differently under other regional settings.
            return conv.ToDateTime(System.Globalization.CultureInfo.CurrentCulture);
        }

        public static string getDBDateTimeAsText(SQLiteDataReader rdr, string fieldName)
        {
            DateTime? dt = getDBDateTime(rdr, fieldName);
            if (dt == null) return null;
            // Keeps only the date part, formatted in the current culture.
            return dt.Value.ToShortDateString();
        }

        public static CodedDTO createNamedCodedDTO(SQLiteDataReader rdr, string fieldName)
        {
            CodedDTO dto = new CodedDTO();
            dto.name = getDBString(rdr, fieldName);
            // Both name and code are filled from the same column.
            dto.code = getDBString(rdr, fieldName);
            return dto;
        }

        public static BaseDTO createNamedBaseDTO(SQLiteDataReader rdr, string fieldName)
        {
            BaseDTO dto = new BaseDTO();
            dto.name = getDBString(rdr, fieldName);
            return dto;
        }

        public static string serializeDTOToXMLString(object o)
        {
            XmlSerializer ser = new XmlSerializer(o.GetType());
            MemoryStream mem = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(mem, Encoding.UTF8);
            ser.Serialize(writer, o);
            byte[] data = mem.ToArray();
            writer.Close();
            mem.Close();
            return Encoding.UTF8.GetString(data, 0, data.Length);
        }

        public static object deserializeXMLStringToDTO(string st, Type t)
        {
            XmlSerializer ser = new XmlSerializer(t);
            MemoryStream mem = new MemoryStream(Encoding.UTF8.GetBytes(st));
            XmlTextReader reader = new XmlTextReader(mem);
            // With no resolver, DTD and external entity references in the input are not fetched
            // while parsing.
            reader.XmlResolver = null;
            object o = ser.Deserialize(reader);
            reader.Close();
            mem.Close();
            return o;
        }
    }
}
