using System;
using System.Collections.Generic;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using MoldBase.Helpers;

namespace MoldBase
{
    /// <summary>
    /// Keeps type references in step when a data contract is renamed by rewriting every matching
    /// name held as plain text elsewhere in the model.
    /// </summary>
    public class DataContractNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        //This monitors a Data contract property monitor
        public ElementType NotifyOn
        {
            // Only data contract changes are delivered here.
            get { return ElementType.DataContract; }
        }

        //This method is automatically called when a property that 
        //    is monitored has been changed, it basically updates 
        //    any associated elements with changes
        public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
        {
            // Only a rename is propagated; other property changes leave references alone.
            if (propertyName != "Name") return;
            DataContract dContract =element as DataContract;


            //Update all of the entity-DataContractMapper with changed names
            foreach (EntityDataContractTranslator edcMapper in dContract.Store.ElementDirectory.FindElements<EntityDataContractTranslator>())
            {
                if (edcMapper.DataContract == dContract)
                {

                    // Mapping members are stored as one association string, so it is parsed into
                    // relations, edited, and written back whole.
                    List<Relation> relations = ModelElementHelper.GetRelationsByAssociationString(MoldHelper.GetPropertyValue(edcMapper, "MappingMembers"));
                    bool changed = false;
                    foreach (Relation r in relations)
                    {
                        if (r.ChildEntityName==oldValue)
                        {
                            r.ChildEntityName = newValue;
                            changed = true;
                        }
                    }
                    // Written back only when something matched, so an unchanged mapper gets no
                    // property change.
                    if (changed) MoldHelper.SetPropertyValue(edcMapper, "MappingMembers",
                        ModelElementHelper.GetAssociationStringByRelations(relations));
                }
            }

            //Update all match names of existing Data Members
            foreach (DataMember dMember in dContract.Store.ElementDirectory.FindElements<DataMember>())
                if (MoldHelper.GetPropertyValue(dMember, "Type") == oldValue)
                    MoldHelper.SetPropertyValue(dMember, "Type", newValue);


            //Update all match names of existing operations
            foreach (Operation op in dContract.Store.ElementDirectory.FindElements<Operation>())
                if (MoldHelper.GetPropertyValue(op, "ReturnType") == oldValue)
                    MoldHelper.SetPropertyValue(op, "ReturnType", newValue);


            //Update all match names of existing Data Collections
            foreach (DataCollection dMember in dContract.Store.ElementDirectory.FindElements<DataCollection>())
                if (MoldHelper.GetPropertyValue(dMember, "ItemType") == oldValue)
                    MoldHelper.SetPropertyValue(dMember, "ItemType", newValue);
            
        }

        #endregion

        
    }
}
