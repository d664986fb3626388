namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// Where the UITypeEditor of a mold property comes from.
    /// </summary>
    public enum EditorType
    {
        /// <summary>
        /// A type of the mold's own assembly.
        /// </summary>
        Local,
        /// <summary>
        /// A type of PropertyEditor.RemoteAssembly, relative to the mold's folder.
        /// </summary>
        Remote
    }
}
