/*
 * Declares an internal class that holds no state and has only an empty constructor.
 */
using System.Windows.Forms;


namespace CoreBpm.Utility.CtlFactory.ExtendControl
{
    class ItemsDataSource
    {
        public ItemsDataSource()
        { }
    }
}
