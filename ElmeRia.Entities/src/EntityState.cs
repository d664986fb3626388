/*
 * Tracks an entity's edit state; property setters move Unchanged to Changed.
 */
namespace ElmeRia.Entities
{
  public  enum EntityState
    {
      Unchanged,
      Added,
      Changed,
      Deleted
    }
}
