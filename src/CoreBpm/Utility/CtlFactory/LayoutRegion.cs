/*
 * Serializable description of one layout region. It records the hosting control's name, type and
 * parent name, the region kind, size, position and docking, the index and input type of the
 * control it loads, and extra string attributes.
 */
using System;

namespace CoreBpm.Utility.CtlFactory
{
    [Serializable]
    public class LayoutRegion
    {
        public string RegionCtlName { get; set; }
        public string RegionCtlType { get; set; }
        public string RegionCtlParent { get; set; }

        public RegionType ctlRegionType { get; set; }

        public int Width { get; set; }
        public int Height { get; set; }
        public int XPoint { get; set; }
        public int YPoint { get; set; }

        public RegionDockStyle ctlRegionDockStyle { get; set; }

        public int LoadControlIndex { get; set; }

        public InputControlType LoadControlType { get; set; }

        public SerializableDictionary<string, string> CustomAttr {get;set;}
    }
}
