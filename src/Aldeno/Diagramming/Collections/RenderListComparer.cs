using System;
using System.Collections.Generic;

namespace Aldeno.Diagramming.Collections
{
    /// <summary>
    /// IComparer implementation to sort the Elements collection on the Z axis so it can be correctly rendered.
    /// </summary>
    internal class RenderListComparer : IComparer<Element>
    {

        #region IComparer Members
        /// <summary>
        /// Higher ZOrder sorts first: ZOrder 2 against 5 returns 3, placing ex after ey.
        /// </summary>
        public int Compare(Element ex, Element ey)
        {
            //从底层向顶层排序 被选中Z - step
            if (ex is ISelectable && ey is ISelectable)
            {
                ISelectable selectableY = (ISelectable)ey;
                ISelectable selectableX = (ISelectable)ex;

                // At equal ZOrder, a selected element sorts after an unselected one; this tie rule
                // applies only when both are ISelectable.
                if (ey.ZOrder == ex.ZOrder)
                {

                    if (!selectableX.Selected && !selectableY.Selected) return 0;
                    if (selectableX.Selected && !selectableY.Selected) return 1;
                    if (selectableY.Selected && !selectableX.Selected) return -1;
                    if (selectableX.Selected && selectableY.Selected) return 0;
                }
            }

            return ey.ZOrder - ex.ZOrder;

        }
        #endregion
    }
}
