/*
 * Writes a Link's move, selection, line-join, interaction, endpoint and port values into a
 * SerializationInfo, and reads them back onto an existing Link. Both directions call the base
 * ElementSerialize first, so the shared element values are handled before the link-specific ones.
 * On reading, only entries present in the stream are applied, and any Link property without an
 * entry keeps its current value.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using Aldeno.Diagramming;
using Aldeno.Diagramming.Forms;

namespace Aldeno.Diagramming.Serialization
{
    public class LinkSerialize : ElementSerialize
    {
        #region ISerializable
        /// <summary>
        /// Overrides ISerializable.GetObjectData
        /// </summary>
        /// <param name="obj">The object to serialize</param>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public override void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(obj, info, context);
            Link link = (Link)obj;

            info.AddValue("AllowMove", link.AllowMove);
            info.AddValue("DrawSelected", link.DrawSelected);
            info.AddValue("Selected", link.Selected);
            // LineJoin and Interaction are stored as the enum's numeric value in string form: a
            // value of 2 is stored as "2". Enum.Parse accepts numeric strings, so SetObjectData
            // can turn them back into the enum.
            info.AddValue("LineJoin", Convert.ToInt32(link.LineJoin).ToString());
            info.AddValue("Interaction", Convert.ToInt32(link.Interaction).ToString());
            
            // Start, End and Ports are stored as objects. On reading they are fetched with
            // GetValue and cast to Origin and Ports.
            info.AddValue("Start", link.Start);
            info.AddValue("End", link.End);
            info.AddValue("Ports", link.Ports);
        }

        /// <summary>
        /// Restores the object from the SerializationInfo.
        /// </summary>
        /// <param name="obj">The object to serialize</param>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        /// <param name="selector">ISurrogateSelector</param>
        public override object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            //To allow multiple inheritors always call the base object first
            base.SetObjectData(obj, info, context, selector);

            Link link = (Link)obj;
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            // The loop walks the entries that are actually present, so a stream without one of
            // these keys skips it instead of failing the Get call. Names it does not recognise are
            // ignored.
            while (enumerator.MoveNext())
            {
                if (enumerator.Name == "AllowMove") link.AllowMove = info.GetBoolean("AllowMove");
                else if (enumerator.Name == "DrawSelected") link.DrawSelected = info.GetBoolean("DrawSelected");
                else if (enumerator.Name == "Selected") link.Selected = info.GetBoolean("Selected");
                else if (enumerator.Name == "LineJoin") link.LineJoin = (LineJoin)Enum.Parse(typeof(LineJoin), info.GetString("LineJoin"), true);
                else if (enumerator.Name == "Interaction") link.Interaction = (UserInteraction)Enum.Parse(typeof(UserInteraction), info.GetString("Interaction"), true);
                else if (enumerator.Name == "Start") link.Start = (Origin)info.GetValue("Start", typeof(Origin));
                else if (enumerator.Name == "End") link.End = (Origin)info.GetValue("End", typeof(Origin));
                else if (enumerator.Name == "Ports") link.Ports = (Ports)info.GetValue("Ports", typeof(Ports));
            }
            // The same instance that was passed in is returned, now updated.
            return link;
        }
        #endregion

    }
}
