// Stand-in for the maker's XmlLib library (not available): XML (de)serialisation helpers, written from how src uses them.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace XmlLib
{
    public static class XMLSerializeManager
    {
        public static byte[] SerializeObject<T>(T obj)
        {
            MemoryStream ms = new MemoryStream();
            using (StreamWriter writer = new StreamWriter(ms, new UTF8Encoding(false)))
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            return ms.ToArray();
        }

        public static T DeserializeObject<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml.TrimStart('\uFEFF')))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}

namespace XmlLib.FieldUtil
{
    public static class ConvertUtil
    {
        private static readonly string[] s_Fields = { "Year", "Month", "Day", "Hour", "Minute", "Second" };

        public static TXml ConvDateTimeToXmlTime<TTime, TXml>(TTime time, TXml xmlTime)
        {
            DateTime dt = (DateTime)(object)time;
            int[] values = { dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second };
            for (int i = 0; i < s_Fields.Length; i++)
            {
                PropertyInfo prop = typeof(TXml).GetProperty(s_Fields[i]);
                if (prop != null)
                    prop.SetValue(xmlTime, values[i], null);
            }
            return xmlTime;
        }

        public static DateTime ConvXmlTimeToDateTime<TXml>(TXml xmlTime)
        {
            int[] values = new int[s_Fields.Length];
            for (int i = 0; i < s_Fields.Length; i++)
            {
                PropertyInfo prop = typeof(TXml).GetProperty(s_Fields[i]);
                values[i] = prop == null ? 0 : Convert.ToInt32(prop.GetValue(xmlTime, null));
            }
            return new DateTime(values[0], values[1], values[2], values[3], values[4], values[5]);
        }
    }
}
