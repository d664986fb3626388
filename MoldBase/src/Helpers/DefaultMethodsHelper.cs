using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;

namespace MoldBase.Helpers
{
    /// <summary>
    /// The repository methods generated for every entity, one DefaultMethod each, told apart by their Type.
    /// </summary>
    public static class DefaultMethodsHelper
    {
        public static readonly string[] MethodTypes = new string[] { "GetAll", "GetById", "Find", "Insert", "Update", "Delete" };

        /// <summary>
        /// Adds the default methods the entity lacks, named after their type and generated.
        /// </summary>
        public static void SetDefaultMethods(Entity entity)
        {
            using (Transaction transaction = entity.Store.TransactionManager.BeginTransaction())
            {
                foreach (string methodType in MethodTypes)
                {
                    if (HasMethod(entity, methodType))
                        continue;
                    DefaultMethod method = entity.Store.ElementFactory.CreateElement(DefaultMethod.DomainClassId) as DefaultMethod;
                    entity.DefaultMethods.Add(method);
                    MoldHelper.SetPropertyValue(method, "Type", methodType);
                    MoldHelper.SetPropertyValue(method, "Generate", "True");
                    method.Name = methodType;
                }
                transaction.Commit();
            }
        }

        private static bool HasMethod(Entity entity, string methodType)
        {
            foreach (DefaultMethod method in entity.DefaultMethods)
            {
                if (MoldHelper.GetPropertyValue(method, "Type") == methodType)
                    return true;
            }
            return false;
        }
    }
}
