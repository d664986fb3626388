using System;

namespace Debugging.Entities
{
    /// <summary>
    /// Summary description for EntityFactory.
    /// </summary>
    public static class EntityFactory
    {
        public static Entity CreateEntity(string typeString) 
        {
            //If type is null return error exception
            if (string.IsNullOrEmpty(typeString)) 
                throw new ArgumentException("Entity can not be null or empty when being passed into the factory.");

            //Get an instance of your stateless entity container 
            // If null the object is invalid throw error exception
            Type type = typeof(EntityFactory).Assembly.GetType(typeof(EntityFactory).Namespace +"." + typeString, false, true); 

            if (type == null) 
                throw new ArgumentException(string.Format("This type '{0}' can not be resolved.",typeString)); 

            //Create Instance of the the entity container and return the Entity object
            object obj = Activator.CreateInstance(type); 
            if (obj == null) 
                throw new ArgumentException(string.Format("This type '{0}' can not be resolved correctly to instatiate your entity.",type.FullName));

            // A type that does not derive from Entity gives null here rather than an exception.
            return obj as Entity; 
        }
    }
}
