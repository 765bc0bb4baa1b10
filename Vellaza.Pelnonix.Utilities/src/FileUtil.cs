using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Vellaza.Pelnonix.Utilities
{
    /// <summary>
    /// Utility for static file methods
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// Reads the whole file into one array. The size is taken from FileInfo before the file is
        /// opened.
        /// </summary>
        public static byte[] ReadFile(string sPath)
        {
            //Initialize byte array with a null value initially.
            byte[] data = null;

            //Use FileInfo object to get file size.
            FileInfo fInfo = new FileInfo(sPath);
            long numBytes = fInfo.Length;

            //Open FileStream to read file
            using (FileStream fStream = new FileStream(sPath, FileMode.Open, FileAccess.Read))

            //Use BinaryReader to read file stream into byte array.
            using (System.IO.BinaryReader br = new System.IO.BinaryReader(fStream))
            {
                //When you use BinaryReader, you need to supply number of bytes to read from file.
                //In this case we want to read entire file. So supplying total number of bytes.
                data = br.ReadBytes((int)numBytes);
            }
            return data;
        }

        /// <summary>
        /// Always encodes as PNG, whatever the source format. A null image gives null.
        /// </summary>
        public static byte[] ImageToByte(Image img)
        {
            try
            {
                if (img == null)
                {
                    return null;
                }

                using (var stream = new MemoryStream())
                {
                    img.Save(stream, ImageFormat.Png);

                    // ToArray returns only the bytes written.
                    return stream.ToArray();
                }
            }
            catch (ExternalException)
            {
                // Rethrown unchanged, as are all other exceptions.
                throw;
            }
        }


    }
}
