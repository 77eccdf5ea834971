using System;
using System.IO;
using System.Text;

namespace ServiceTool.Data.Helper
{
    /// <summary>
    /// The program's folders, the firm data printed on reports and small conversions.
    /// </summary>
    public static class HelperMethods
    {
        /// <summary>
        /// The rights key that OnLoad compares with the hashed rights words. No key ships with the
        /// program, so it matches none of them.
        /// </summary>
        public static readonly string AddContext = string.Empty;

        public static string Firma = "";
        public static string Strasse = "";
        public static string HausNummer = "";
        public static string Plz = "";
        public static string Ort = "";
        public static string Land = "";
        public static string Web = "";

        /// <summary>The folder the program runs from, ending with a separator.</summary>
        public static string GetApplicationDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetImageDirectory()
        {
            return Path.Combine(GetApplicationDirectory(), "Images") + Path.DirectorySeparatorChar;
        }

        public static string GetLocalizationDirectory()
        {
            return Path.Combine(GetApplicationDirectory(), "Localization") + Path.DirectorySeparatorChar;
        }

        /// <summary>The user's own folder for settings, created on first use.</summary>
        public static string GetSettingsDirectory()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "LORROBEX SE", "LORROBEX Service Tool") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string GetFirmInfoPath()
        {
            return GetSettingsDirectory() + "FirmInfo.xml";
        }

        /// <summary>
        /// Copies fileName from one folder into another unless it is there already, so the user's
        /// edited copy is kept.
        /// </summary>
        public static void CopyFile(string fromDirectory, string fileName, string toDirectory)
        {
            string target = Path.Combine(toDirectory, fileName);
            if (!File.Exists(target))
            {
                File.Copy(Path.Combine(fromDirectory, fileName), target);
            }
        }

        /// <summary>
        /// The partner brand's name for a product code; empty when the brand has none of its own,
        /// and callers then keep the code.
        /// </summary>
        public static string GetCalmeraName(string productCode)
        {
            return string.Empty;
        }

        /// <summary>
        /// UTF-16 (either byte order) or UTF-8 from a byte order mark, else UTF-16 from the zero
        /// bytes that Latin text leaves at odd (little endian) or even (big endian) positions. Null
        /// when the sample shows neither.
        /// </summary>
        public static Encoding DetectUnicodeInByteSample(byte[] sample)
        {
            if (sample.Length >= 2 && sample[0] == 0xFF && sample[1] == 0xFE) return Encoding.Unicode;
            if (sample.Length >= 2 && sample[0] == 0xFE && sample[1] == 0xFF) return Encoding.BigEndianUnicode;
            if (sample.Length >= 3 && sample[0] == 0xEF && sample[1] == 0xBB && sample[2] == 0xBF) return Encoding.UTF8;

            int evenZeros = 0, oddZeros = 0;
            for (int i = 0; i < sample.Length; i++)
            {
                if (sample[i] == 0)
                {
                    if (i % 2 == 0) evenZeros++; else oddZeros++;
                }
            }
            int pairs = sample.Length / 2;
            if (pairs == 0) return null;
            if (oddZeros * 2 > pairs && evenZeros == 0) return Encoding.Unicode;
            if (evenZeros * 2 > pairs && oddZeros == 0) return Encoding.BigEndianUnicode;
            return null;
        }
    }
}
