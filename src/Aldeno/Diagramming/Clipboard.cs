/*
 * Moves a diagram's Elements collection to and from the Windows clipboard under a clipboard format
 * registered from the Elements type's full name. After a read, ResolveItems has each Link among
 * the elements rebuild its drawn path.
 */
using System.Xml.Serialization;
using System.Data;
using System.Windows.Forms;

namespace Aldeno.Diagramming
{
    public sealed class Clipboard
    {

        public Elements Elements;
        public bool IsCopy = false;
        public void Write()
        {
            DataFormats.Format FORMAT =
            DataFormats.GetFormat(typeof(Elements).FullName);
            IDataObject dataObject = new DataObject();
            dataObject.SetData(FORMAT.Name, Elements);
            // Passing true keeps the data on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(dataObject, true);
        }
        public void Read()
        {
            DataFormats.Format FORMAT =
            DataFormats.GetFormat(typeof(Elements).FullName);
            IDataObject dataObject = System.Windows.Forms.Clipboard.GetDataObject();
            // If the clipboard holds nothing in this format, Elements keeps whatever value it had
            // before.
            if (dataObject.GetDataPresent(FORMAT.Name))
                this.Elements = (Elements)dataObject.GetData(FORMAT.Name);
        }
        public void ResolveItems()
        {
            if (this.Elements != null)
            {

                //Regenerate the paths of link items
                foreach (Element item in this.Elements.Values)
                {
                    // Only Link items are touched, and every other element is left as read.
                    if (item is Link)
                    {
                        Link link = (Link)item;
                        link.DrawPath();
                    }
                }
            }
        }
    }
}
