/*
 * Plain data holder for a form's settings: name, title, width and height, query panel visibility
 * and width, and form type. None of the setters validates its input, so sizes may be zero or
 * negative.
 */
using System.Windows.Forms;

//窗体配置类
namespace CoreBpmUtility.FmTemplate
{
    public class CoreViewConfig
    {
        //窗体类型
        public enum FormType:int
        {
            FmOperate = 0,
            FmDialog =  1
        }

        private string _FormName;
        /// <summary>
        /// 窗体的名称
        /// </summary>
        public string FormName
        {
            get { return _FormName; }
            set { _FormName = value; }
        }
        private string _FormTitle;
        /// <summary>
        /// 窗口Title
        /// </summary>
        public string FormTitle
        {
            get { return _FormTitle; }
            set { _FormTitle = value; }
        }
        /// <summary>
        /// Unset sizes stay at the int default of 0; unset strings stay null.
        /// </summary>
        private int  _FormWidth;
        /// <summary>
        /// 窗体的宽度
        /// </summary>
        public int FormWidth
        {
            get { return _FormWidth; }
            set { _FormWidth = value; }
        }
        private int _FormHeight;
        /// <summary>
        /// 窗体的高度
        /// </summary>
        public int FormHeight
        {
            get { return _FormHeight; }
            set { _FormHeight = value; }
        }

        /// <summary>
        /// Defaults to false, so the query panel is hidden unless a caller sets this.
        /// </summary>
        private bool _QueryPanleVisible;
        /// <summary>
        /// 查询面板是否可见
        /// </summary>
        public bool QueryPanleVisible
        {
            get { return _QueryPanleVisible; }
            set { _QueryPanleVisible = value; }
        }

        private int _QueryPanleWidth;
        /// <summary>
        /// 查询面板的宽度 
        /// </summary>
        public int QueryPanleWidth
        {
            get { return _QueryPanleWidth; }
            set { _QueryPanleWidth = value; }
        }
        /// <summary>
        /// An unset FmType holds 0, which is FmOperate.
        /// </summary>
        private FormType _FmType;
        /// <summary>
        /// 窗体类型
        /// </summary>
        public FormType FmType
        {
            get { return _FmType; }
            // Stores the value without checking it, so an int cast outside 0 and 1 is kept as it
            // is.
            set
            {
                _FmType = value;  
            }
        }
     }
}
