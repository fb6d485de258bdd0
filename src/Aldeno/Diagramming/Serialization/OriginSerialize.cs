/*
 * Saves and restores an Origin through the serialization surrogate mechanism. The location is
 * stored as a string, and the marker, shape and port are optional entries. Each key written in
 * GetObjectData must match the key read in SetObjectData.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Data;

namespace Aldeno.Diagramming.Serialization
{
    public class OriginSerialize : ISerializationSurrogate
    {

        //Methods
        public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {

            //Get the value
            Origin origin = (Origin)obj;

            //Add the values
            info.AddValue("Location", Serialize.AddPointF(origin.Location));
            info.AddValue("AllowMove", origin.AllowMove);
            // Null references are omitted rather than stored, which is why reading first checks
            // whether each entry exists.
            if (origin.Marker != null) info.AddValue("Marker", origin.Marker);
            if (origin.Shape != null) info.AddValue("Shape", origin.Shape);
            if (origin.Port != null) info.AddValue("Port", origin.Port);

        }

        public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {

            Origin origin = (Origin)obj;

            //Set the original objid to the values in the info
            origin.Location = Serialize.GetPointF(info.GetString("Location"));
            origin.AllowMove = info.GetBoolean("AllowMove");
            // An entry that is missing leaves the corresponding property at whatever the object
            // already holds.
            if (Serialize.Contains(info, "Marker", typeof(MarkerBase))) origin.Marker = (MarkerBase)info.GetValue("Marker", typeof(MarkerBase));
            if (Serialize.Contains(info, "Shape", typeof(Shape))) origin.Shape = (Shape)info.GetValue("Shape", typeof(Shape));
            if (Serialize.Contains(info, "Port", typeof(Port))) origin.Port = (Port)info.GetValue("Port", typeof(Port));

            // The same instance passed in is returned after being filled.
            return origin;
        }

    }
}
