/*
 * Declares an exception type with no members of its own; each constructor passes its arguments
 * straight to the matching Exception constructor.
 */
using System;

namespace it.Soldevia.FX.DAL.WMS.Exceptions
{
    public class OgcConnectorException: Exception
    {
        public OgcConnectorException()
            { }

        public OgcConnectorException(String message)
            : base(message)
            { }

        protected OgcConnectorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
            { }


        /// <summary>
        /// Keeps the causing exception reachable through InnerException.
        /// </summary>
        public OgcConnectorException(String message, Exception inner)
            : base(message, inner)
            { }

    }
}
