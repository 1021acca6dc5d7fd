using System;

namespace calvirix
{
    /// <summary>
    /// Base of the cloneable parts and records (MIME part JD, hotel record Wys): a shallow copy
    /// and the charset of the content.
    /// </summary>
    internal abstract class ra : ICloneable
    {
        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Charset of the content; "" when none is known.
        /// </summary>
        public virtual string O()
        {
            return "";
        }
    }
}
