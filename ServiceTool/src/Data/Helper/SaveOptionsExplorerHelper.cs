/*
 * Stores the firm data in an XML file and offers an MD5 hex helper. DeserializeFirmInfo reads the
 * file into a FirmInfo and copies each field into the static firm fields of HelperMethods.
 * SerializeFirmInfo does the reverse, so those HelperMethods fields are the state both directions
 * share.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace ServiceTool.Data.Helper
{
    /// <summary>The firm data in FirmInfo.xml, as the settings dialog edits it.</summary>
    public class FirmInfo
    {
        /// <summary>
        /// Each field starts as an empty string, so an element missing from the XML leaves that
        /// field empty rather than null.
        /// </summary>
        public string Firma = "";
        public string Strasse = "";
        public string HausNummer = "";
        public string Plz = "";
        public string Ort = "";
        public string Land = "";
        public string Web = "";
    }

    public static class SaveOptionsExplorerHelper
    {
        /// <summary>MD5 of the UTF-8 bytes as 32 lower-case hex digits.</summary>
        public static string GetMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
                {
                    // The x2 format pads each byte to two digits, e.g. byte 10 gives "0a" and not
                    // "a".
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>Reads FirmInfo.xml into the firm fields of HelperMethods.</summary>
        public static void DeserializeFirmInfo(string path)
        {
            FirmInfo info;
            using (FileStream fs = File.OpenRead(path))
            {
                info = (FirmInfo)new XmlSerializer(typeof(FirmInfo)).Deserialize(fs);
            }
            // The fields are copied only after the file has been opened and parsed, so a missing
            // file or bad XML throws before any HelperMethods field changes.
            HelperMethods.Firma = info.Firma;
            HelperMethods.Strasse = info.Strasse;
            HelperMethods.HausNummer = info.HausNummer;
            HelperMethods.Plz = info.Plz;
            HelperMethods.Ort = info.Ort;
            HelperMethods.Land = info.Land;
            HelperMethods.Web = info.Web;
        }

        /// <summary>Writes the firm fields of HelperMethods to FirmInfo.xml.</summary>
        public static void SerializeFirmInfo(string path)
        {
            FirmInfo info = new FirmInfo
            {
                Firma = HelperMethods.Firma, Strasse = HelperMethods.Strasse, HausNummer = HelperMethods.HausNummer,
                Plz = HelperMethods.Plz, Ort = HelperMethods.Ort, Land = HelperMethods.Land, Web = HelperMethods.Web
            };
            // File.Create replaces any file already at path.
            using (FileStream fs = File.Create(path))
            {
                new XmlSerializer(typeof(FirmInfo)).Serialize(fs, info);
            }
        }
    }
}
