namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// Method names in HTTP protocol.
    /// </summary>
    public enum MethodName
    {
        /// <summary>
        /// GET method in HTTP protocol.
        /// </summary>
        Get,
        
        /// <summary>
        /// POST method in HTTP protocol.
        /// </summary>
        Post
    }
}
