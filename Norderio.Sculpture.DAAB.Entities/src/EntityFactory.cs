namespace Norderio.Sculpture.DAAB.Entities
{
	using System;

	/// <summary>
	/// Summary description for EntityFactory.
	/// </summary>
	public static class EntityFactory
	{
        /// <summary>
        /// Create class based on the type sent in.
        /// </summary>
        /// <param name="typeString">System.String</param>
        /// <returns>Entity</returns>
		public static EntityBase CreateEntity (String typeString)
		{		
			// Whitespace-only names pass this check and fail at resolution below.
			if (String.IsNullOrEmpty(typeString))
				throw new ArgumentException("Entity can not be null or empty when being passed into the factory.");

			//The type is resolved from the assembly holding this factory
			Type entityType = typeof(EntityFactory).Assembly.GetType(typeof(EntityFactory).Namespace + "." + typeString, false, true);
			// Lookup is case-insensitive, in this assembly only, under this namespace, so
			// "customer" finds Norderio.Sculpture.DAAB.Entities.Customer.
			if (entityType == null)
				throw new ArgumentException(String.Format("This type '{0}' can not be resolved.", typeString));

			// Requires a public parameterless constructor.
			var instance = Activator.CreateInstance(entityType);
            if (instance == null)
                throw new ArgumentException (String.Format("This type '{0}' can not be resolved correctly to instatiate your entity.", entityType.FullName));
		
			// A type not derived from EntityBase yields null, not an exception.
			return instance as EntityBase;

		}

	}
}
