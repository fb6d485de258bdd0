/*
 * Static helpers that convert between Bitmap and PNG-encoded bytes, and between strings and bytes
 * using Encoding.Default.
 */
using System.Text;
using System.Drawing;

//格式转换
namespace CoreBpm.Utility
{
    /// <summary>
    /// CoreConvert
    /// </summary>
    public class CoreConvert
    {
        /// <summary>
        /// Bitmap转化为byte[]类型
        /// </summary>
        /// <param name="bmp">要转化的位图</param>
        /// <returns></returns>
        public static byte[] BmpToBytes(Bitmap bmp)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            // The image is always re-encoded as PNG, whatever format it was loaded from.
            bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            byte[] bmpBytes = ms.ToArray();
            // Disposes the caller's bitmap, so the caller must not use it after this call.
            bmp.Dispose();
            ms.Close();

            return bmpBytes;
        }

        /// <summary>
        /// byte[]类型转化为Bitmap
        /// </summary>
        /// <param name="bmpBytes">要转化的byte[]</param>
        /// <returns></returns>
        public static Bitmap BytesToBmp(byte[] bmpBytes)
        {
            // The stream is left open, as GDI+ requires the stream to stay open for the lifetime
            // of a Bitmap built from it.
            System.IO.MemoryStream ms = new System.IO.MemoryStream(bmpBytes);
            return new Bitmap(ms);
        }

        /// <summary>
        /// 字符串转化为byte[]类型
        /// </summary>
        /// <param name="str">要转化的字符串</param>
        /// <returns></returns>
        public static byte[] StringToBytes(string str)
        {
            // Encoding.Default depends on the machine and runtime, so bytes written here decode
            // reliably only with the same encoding.
            return Encoding.Default.GetBytes(str);
        }

        /// <summary>
        /// byte[]类型转化为字符串
        /// </summary>
        /// <param name="strBytes">要转化的byte[]</param>
        /// <returns></returns>
        public static string BytesToString(byte[] strBytes)
        {
            return System.Text.Encoding.Default.GetString(strBytes);
        }
    }
}
