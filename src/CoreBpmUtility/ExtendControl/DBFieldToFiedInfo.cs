using System.Windows.Forms;

namespace CoreBpmUtility.ExtendControl
{
    /// <summary>
    /// Holds no state and has no members beyond an empty constructor.
    /// </summary>
    class DBFieldToFiedInfo
    {
        public DBFieldToFiedInfo()
        { }
    }
}
