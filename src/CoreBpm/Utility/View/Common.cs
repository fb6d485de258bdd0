/*
 * Loads toolbar images by file name from an images/CoreBpm_ToolBar_Image folder under the starting
 * directory. It caches them in one shared static ImageList keyed by that name.
 */
using System;
using System.Windows.Forms;

namespace CoreBpm.Utility.View
{
    public class Common
    {
        #region 固定属性
        /// <summary>
        /// 当前应用程序路径
        /// </summary>
        public static string Application_Path = Environment.CurrentDirectory;
        #endregion  固定属性
        public static ImageList imageList = new ImageList();
        /// <summary>
        /// Returns the cached image when the key exists; otherwise it loads the file, caches it and
        /// returns it. Returns null when neither the key nor the file exists.
        /// </summary>
        public static System.Drawing.Image getIamge(string strKey)
        {
            imageList.ImageSize = new System.Drawing.Size(64, 64);
            imageList.ColorDepth = ColorDepth.Depth8Bit;
            System.Drawing.Image image = null;
            if (imageList.Images.ContainsKey(strKey))
            {
                image = imageList.Images[strKey];
            }
            else
            {
                // Application_Path was read once when the class was initialized, so later changes
                // of the current directory do not move this folder.
                string imagePath = System.IO.Path.Combine(Application_Path, "images", "CoreBpm_ToolBar_Image", strKey);
                if (System.IO.File.Exists(imagePath))
                {
                    // The file's image is copied into a new Bitmap and then disposed, so the file
                    // is not held open after loading.
                    using (System.Drawing.Image file = System.Drawing.Image.FromFile(imagePath))
                        imageList.Images.Add(strKey, new System.Drawing.Bitmap(file));
                    image = imageList.Images[strKey];
                }
            }
            return image;
        }
    }
}
