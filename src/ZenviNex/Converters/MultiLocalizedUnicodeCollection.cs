/*
 * A NameValueCollection built by MultiLocalizedUnicodeTypeConverter, which keys each string by a
 * record's ToString() text. The protected constructor lets the base class restore it during
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace ZenviNex.Converters
{
    [Serializable]
    public class MultiLocalizedUnicodeCollection : NameValueCollection
    {
        public MultiLocalizedUnicodeCollection()
            : base()
        {
        }

        public MultiLocalizedUnicodeCollection(int capacity)
            : base(capacity)
        {
        }

        protected MultiLocalizedUnicodeCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// This typed overload forwards to NameValueCollection.CopyTo(Array, int), which writes the
        /// collection's values into dest starting at index.
        /// </summary>
        public void CopyTo(string[] dest, int index)
        {
            base.CopyTo(dest, index);
        }

    }
}
