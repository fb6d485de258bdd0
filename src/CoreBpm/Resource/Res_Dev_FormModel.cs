/*
 * Supplies interface images as blank bitmaps of fixed sizes, and two image lists of blank 16×16
 * icons looked up by key. The lists are built on first read and then reused.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CoreBpm.Resource
{
    /// <summary>
    /// 界面图片。图片资源缺失，这里给出同样尺寸的空白占位图。
    /// </summary>
    public class Res_Dev_FormModel
    {
        /// <summary>
        /// 表格标题栏背景
        /// </summary>
        public static Bitmap GridTitle
        {
            // Each read builds a new 1×25 bitmap and caches nothing, so every caller gets its own
            // copy and owns its disposal.
            get { return new Bitmap(1, 25); }
        }

        /// <summary>
        /// 扩展事件页的图标
        /// </summary>
        public static Bitmap CoreEventsTab
        {
            get { return new Bitmap(16, 16); }
        }
    }

    /// <summary>
    /// 表格工具栏图标。图片资源缺失，这里给出空白占位图。
    /// </summary>
    public class GridImageList
    {
        private static ImageList _lockQuery;
        private static ImageList _gridTool;

        /// <summary>
        /// 查询锁定按钮的两种状态：0 和 1
        /// </summary>
        public static ImageList ILCoreLockQuery
        {
            get
            {
                // Built on the first read; later reads return the same list.
                if (_lockQuery == null)
                    _lockQuery = CreateImageList("0", "1");
                return _lockQuery;
            }
        }

        /// <summary>
        /// 工具栏各项的图标，以项名为键
        /// </summary>
        public static ImageList ILCoreGridTool
        {
            get
            {
                // The keys are toolbar item names, so an icon is fetched by its item's name.
                // Images are also indexed in this order, starting from "tsdSet" at 0.
                if (_gridTool == null)
                    _gridTool = CreateImageList("tsdSet", "tsbDelete", "tsbEdit", "tsbAdd", "tsbQuery", "tsmFilter", "tsmGroup", "tsmExport", "tsmPrint", "tsmTotal", "tsmChart", "tsmCard");
                return _gridTool;
            }
        }

        /// <summary>
        /// Adds one blank 16×16 image per key in the given order, so key and index both find it.
        /// For example, "1" is index 1 in the lock list.
        /// </summary>
        private static ImageList CreateImageList(params string[] keys)
        {
            ImageList imageList = new ImageList();
            foreach (string key in keys)
                imageList.Images.Add(key, new Bitmap(16, 16));
            return imageList;
        }
    }
}
