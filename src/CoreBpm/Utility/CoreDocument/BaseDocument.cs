/*
 * Wraps a Form so that controls can be found by ID. getElementById passes the lookup to a new
 * BaseElements built on the form. getDataObjectCollection finds every control whose name matches,
 * at any depth, and walks all of their descendants recursively. Each descendant is wrapped in a
 * BaseElement, and every non-null DataObject is collected.
 */
using System.Windows.Forms;
using CoreBpm.Utility.Data;
using CoreBpm.Utility.Control;

namespace CoreBpm.Utility.CoreDocument
{
	/// <summary>
	/// 相當於是XMLDocument的介面類別。
	/// 透過呼叫getElementById判斷由哪個Control實作BaseElement的功能。
	/// </summary>
	public class BaseDocument
	{
		private Form docFrm;

		public BaseDocument(Form frm)
		{
			docFrm = frm;
		}

		/// <summary>
		/// 指定ID，相當於XML element的getElementById，
		/// 但若有兩個以上的element，則是true的話將回傳該Elementids，否則都是第一個element。
		/// </summary>
		/// <param name="elementID"></param>
		/// <returns></returns>
		public BaseElement[] getElementById(string elementID)
		{
			// A fresh BaseElements is built on every call, so nothing is cached between lookups.
			BaseElements BEs = new BaseElements(docFrm);

			//findAll:若有兩個以上的element，則是true的話將回傳該Elementids，否則都是第一個element。
			return BEs.FindElements(elementID, true);
		}

		public DataObjectCollection getDataObjectCollection(string elementID)
		{
			DataObjectCollection objs = new DataObjectCollection();
			// With searchAllChildren true, this finds name matches at any depth, and there may be
			// several.
			System.Windows.Forms.Control[] ctls = docFrm.Controls.Find(elementID, true);
			foreach (System.Windows.Forms.Control ctl in ctls)
			{
				// Only the children of each match are walked; the matched control's own data
				// object is not collected.
				forEachCollection(ctl.Controls, objs);
			}
			return objs;
		}

		private void forEachCollection(System.Windows.Forms.Control.ControlCollection ctls, DataObjectCollection col)
		{
			foreach (System.Windows.Forms.Control ctl in ctls)
			{
				BaseElement BE = new BaseElement(ctl);

				if (BE.DataObject != null)
				{
					col.Add(BE.DataObject);
				}

				if (ctl.HasChildren)
				{
					// Depth-first, so a parent's data object is added before those of its
					// children.
					forEachCollection(ctl.Controls, col);
				}
			}
		}
	}
}
