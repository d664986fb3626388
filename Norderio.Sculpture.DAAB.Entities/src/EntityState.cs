namespace Norderio.Sculpture.DAAB.Entities
{
    /// <summary>
    /// Summary description for EntityState.
    /// </summary>
    public enum EntityState
    {
        /// <summary>
        /// Unchanged Entity
        /// </summary>
        Unchanged,
        /// <summary>
        /// Added Entity
        /// </summary>
        Added,
        /// <summary>
        /// Changed Entity
        /// </summary>
        Changed,
        /// <summary>
        /// Deleted Entity
        /// </summary>
        Deleted
    }
}
