/*
 * Checks a sculpture model for required settings left blank, calling ValidationHelper.ValidateNull
 * with each setting's property name, a readable label and the validation context. Each group of
 * checks runs only when the model holds the elements that use those settings: entities, data
 * contracts, services, entity-to-contract translators, or at least one entity marked as managed.
 * The groups are independent, so a model with several kinds of element gets every matching group
 * checked in turn.
 */
using System;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture;
using MoldBase.Helpers;

namespace MoldBase
{
    public class SculptureModelNullsValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        //Validate when a sculpture model is validated
        public Norderio.Sculpture.SerializableTypes.ElementType ValidateOn
        {
            // Returning SculptureModel makes Validate receive the model root, so one call can
            // inspect all of its collections and store-wide settings.
            get { return Norderio.Sculpture.SerializableTypes.ElementType.SculptureModel; }
        }

        //Perform validation
        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, 
            Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            //Get thte current element
            Norderio.Sculpture.SculptureModel sModel = element as Norderio.Sculpture.SculptureModel;

            //If Business Entities are there, then validate 
            if (sModel.Entities.Count > 0)
            {                
                //Validation Methods
                ValidationHelper.ValidateNull(sModel, "BENamespace", "Business Entities NameSpace", context);
                ValidationHelper.ValidateNull(sModel, "BEProject", "Business Entities Project", context);
                ValidationHelper.ValidateNull(sModel, "DANamespace", "Data Access NameSpace", context);
                ValidationHelper.ValidateNull(sModel, "DAProject", "Data Access Project", context);
                // The connection string is checked only in the entity group, so a model with data
                // contracts or services but no entities never has it checked.
                ValidationHelper.ValidateNull(sModel, "ConnectionString", "Connection String", context);

            }

            //If Data Contracts are there, then validate
            if (sModel.DataContracts.Count > 0)
            {                
                //Validation Methods
                ValidationHelper.ValidateNull(sModel, "DCNamespace", "Data Contracts NameSpace", context);
                ValidationHelper.ValidateNull(sModel, "DCProject", "Data Contracts Project", context);

            }

            //If Services are there, then validate
            if (sModel.Services.Count > 0)
            {                
                
                //Validation Methods
                ValidationHelper.ValidateNull(sModel, "SCNamespace", "Service Contracts NameSpace", context);
                ValidationHelper.ValidateNull(sModel, "SINamespace", "Service Implementation NameSpace", context);
                ValidationHelper.ValidateNull(sModel, "SCProject", "Service Contracts Project", context);
                ValidationHelper.ValidateNull(sModel, "SIProject", "Service Implementation Project", context);

            }

            //If an entity-DataContract translator are there, then validate
            if (sModel.Store.ElementDirectory.FindElements<EntityDataContractTranslator>().Count>0)
            {                
                
                //Validation Methods
                ValidationHelper.ValidateNull(sModel, "EDTNamespace", "Translator NameSpace", context);
                // Translators are counted through the store's element directory rather than a
                // model collection, so any translator in the store turns these two checks on.
                ValidationHelper.ValidateNull(sModel, "EDTProject", "Translator Project", context);

            }

            //validate for UI
            if (IsManagedEntityThere(sModel.Entities))
            {
                //Validation Methods for Services
                ValidationHelper.ValidateNull(sModel, "SCNamespace", "Service Contracts NameSpace", context);
                // A managed entity needs the service settings even when the Services collection is
                // empty; if services also exist, ValidateNull is called a second time for these
                // four settings.
                ValidationHelper.ValidateNull(sModel, "SINamespace", "Service Implementation NameSpace", context);
                ValidationHelper.ValidateNull(sModel, "SCProject", "Service Contracts Project", context);
                ValidationHelper.ValidateNull(sModel, "SIProject", "Service Implementation Project", context);

                //Validation Methods for UI
                ValidationHelper.ValidateNull(sModel, "UINamespace", "User Interface NameSpace", context);
                // UI settings are checked only here, so a model without any managed entity never
                // has them checked.
                ValidationHelper.ValidateNull(sModel, "UIProject", "User Interface Project", context);              
            }

        }

        //Determines whether a managed entity is present or not
        private bool IsManagedEntityThere(LinkedElementCollection<Entity> entities)
        {
            //Simple enumeration to find as though a managed entity is set to true
            foreach (Entity entity in entities)
            {
                // The property text is compared with Boolean.TrueString ("True") using ordinal,
                // case-sensitive string equality, so a value such as "true" does not count as
                // managed.
                if (MoldHelper.GetPropertyValue(entity, "IsManagedEntity") == Boolean.TrueString) return true;
            }           

            // An empty entity collection falls straight through to here, so the UI and repeated
            // service checks are skipped.
            return false;
        }


        #endregion
    }
}
