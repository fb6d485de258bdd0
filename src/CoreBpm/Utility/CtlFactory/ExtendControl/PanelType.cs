/*
 * Names three input panel kinds: insert, update and search.
 */
namespace CoreBpm.Utility.CtlFactory.ExtendControl
{
    /// <summary>
    /// 面板类型：新增（AddField[]）、修改（EditField[]）、查询（QueryField[]）
    /// </summary>
    public enum PanelType
    {
        InsertPanel,
        UpdatePanel,
        SearchPanel
    }
}
