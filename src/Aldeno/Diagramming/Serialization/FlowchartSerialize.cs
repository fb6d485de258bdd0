/*
 * Extends the base diagram serializer with a flowchart's orientation and spacing. On both save and
 * load it calls the base first, so the shared diagram fields are handled before these two values.
 */
using System;

using System.Xml.Schema;
using System.Xml.Serialization;

using Aldeno.Diagramming;

namespace Aldeno.Diagramming.Serialization
{
	public class FlowchartSerialize : DiagramSerialize
	{
		public FlowchartSerialize()
		{
		}
		public override void GetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(obj, info, context);

			Flowcharting.Flowchart flowchart=(Flowcharting.Flowchart)obj;

			// Orientation is stored as its integer value in string form. Enum.Parse on load
			// accepts that numeric string, so "1" maps back to the member whose value is 1.
			info.AddValue("Orientation", Convert.ToInt32(flowchart.Orientation).ToString());
			info.AddValue("Spacing", Serialize.AddSizeF(flowchart.Spacing));
		}

		public override object SetObjectData(object obj, System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, System.Runtime.Serialization.ISurrogateSelector selector)
		{
			base.SetObjectData (obj, info, context, selector);

			Flowcharting.Flowchart flowchart=(Flowcharting.Flowchart)obj;

			flowchart.Orientation = (Aldeno.Diagramming.Flowcharting.FlowchartOrientation)Enum.Parse(typeof(Aldeno.Diagramming.Flowcharting.FlowchartOrientation),info.GetString("Orientation"));
	
			// Spacing is read back with Serialize.GetSizeF, which must read the same text format
			// that AddSizeF wrote.
			flowchart.Spacing = Serialize.GetSizeF(info.GetString("Spacing"));

			return flowchart;
		}

	}
}
