/*
 * Three serializable enums describe a region: which of four areas it is, how it docks, and whether
 * it loads an edit or a search input panel.
 */
using System;

namespace CoreBpm.Utility.CtlFactory
{
    /// <summary>
    /// 区域的种类，与区划关系中的四种区域对应
    /// </summary>
    [Serializable]
    public enum RegionType
    {
        QueryArea,
        EditArea,
        GridArea,
        AddArea
    }

    /// <summary>
    /// 区域的停靠方式
    /// </summary>
    [Serializable]
    public enum RegionDockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    /// <summary>
    /// 区域中加载的输入面板
    /// </summary>
    [Serializable]
    public enum InputControlType
    {
        EditControl,
        SearchControl
    }
}
