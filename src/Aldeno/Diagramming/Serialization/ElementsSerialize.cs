using Aldeno.Diagramming;
using Aldeno.Diagramming.Collections;
using System;
using System.Runtime.Serialization;

namespace Aldeno.Diagramming.Serialization
{
    /// <summary>
    /// ISerializationSurrogate implementation for deserializing the Elements class. Elements by default do not write
    /// their Model property to avoid circular references.
    /// </summary>
    public class ElementsSerialize<T> : ISerializationSurrogate where T: Element
    {
        #region ISerializationSurrogate Members
        /// <summary>
        /// Only Model is written; a null Model adds no entry at all.
        /// </summary>
        public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
            Elements<T> elements = obj as Elements<T>;
            // Any object other than an Elements<T> of this same T is rejected here.
            if (elements == null) throw new SerializationException(
                String.Format("Error serializing Elements collection of {0}.", typeof(T).ToString()));

            //serialize the model if not null
            if (elements.Model != null) info.AddValue("Model", elements.Model, elements.Model.GetType());
        }

        public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context,
            ISurrogateSelector selector)
        {

            Elements<T> elements = obj as Elements<T>;
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            // Model is cleared first so it stays null when the stream holds no "Model" entry,
            // matching how GetObjectData skips a null Model.
            elements.SetModel(null);
            while (enumerator.MoveNext())
            {
                //get the model and deserialize
                if (enumerator.Name == "Model") elements.SetModel(info.GetValue("Model", typeof(Model)) as Model);
            }

            return elements;
        }
        #endregion
    }
}
