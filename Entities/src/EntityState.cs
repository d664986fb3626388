/*
 * Lists the change states an entity can hold; the key setters move Unchanged to Changed.
 */
using System.Data.Linq.Mapping;

namespace Entities
{
    public enum EntityState
    {
        Unchanged,
        Added,
        Changed,
        Deleted
    }
}
