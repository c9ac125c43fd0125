using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class CXMLHelper
    {
        /// <summary>
        /// UTF-8 that writes no byte order mark.
        /// </summary>
        public static readonly Encoding UTF8NoBOM = new UTF8Encoding(false);

        /// <summary>
        /// The image encoded in the given format, as Base64 text.
        /// </summary>
        public static string ToBase64String(Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
