using System;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// Given Names for OGC WMS well known valid requests.
    /// </summary>
    public enum OperationName
    {
        /// <summary>
        /// WMS Describe Feature Type request name.
        /// </summary>
        DescribeFeatureType,

        /// <summary>
        /// WMS Describe Layer request name (used with Styled Layer Descriptor profile ).
        /// </summary>
        DescribeLayer,

        /// <summary>
        /// WMS Get Capabilities request name.
        /// </summary>
        GetCapabilities,

        /// <summary>
        /// WMS Get Feature request name.
        /// </summary>
        GetFeature,

        /// <summary>
        /// WMS Get Feature Info request name.
        /// </summary>
        GetFeatureInfo,

        /// <summary>
        /// WMS Get Feature With Lock request name.
        /// </summary>
        GetFeatureWithLock,

        /// <summary>
        /// WMS Get Legend Graphic request name.
        /// </summary>
        GetLegendGraphic,

        /// <summary>
        /// WMS Get Map request name.
        /// </summary>
        GetMap,

        /// <summary>
        /// WMS Lock Feature request name.
        /// </summary>
        LockFeature,

        /// <summary>
        /// WMS Transaction request name.
        /// </summary>
        Transaction
    }
}
