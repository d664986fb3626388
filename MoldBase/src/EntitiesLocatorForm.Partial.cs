/*
 * Lets the user tick entities and their members in a tree and turns that selection into data
 * contracts, data members, optional translators and optional data collections in the model. The
 * model must be given through the write-only SculptureModel property before the form loads,
 * because Load builds the tree from its entities. The tree is three levels deep: one root, one
 * node per entity and one node per member. Generate walks that shape, finds each model element
 * again by node text, makes all changes in one store transaction and then closes the dialog with
 * OK.
 */
using Microsoft.Practices.RepositoryFactory.CustomPages.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.CommonHelpers;
using MoldBase.Helpers;

namespace MoldBase
{
    public partial class EntitiesLocatorForm : Form
    {
        /// <summary>
        /// Set only through the SculptureModel property; Load, Generate and every lookup use it
        /// without a null check.
        /// </summary>
        private SculptureModel _sculptureModel;

        public EntitiesLocatorForm()
        {
            InitializeComponent();
        }

        public SculptureModel SculptureModel
        {
            set { _sculptureModel = value; }
        }

         private void EntitiesLocatorForm_Load(object sender, EventArgs e)
         {
             // The single top-level node; Generate reads Nodes[0] and expects it to be this root.
             var treeNode = new TreeNode("Entities");
             foreach (var entity in _sculptureModel.Entities)
             {
                 // Node text is the element name, which is how Generate finds the entity or member
                 // again, so of two same-named entities only the first is ever resolved.
                 var outerTreeNode = new TreeNode(entity.Name);
                 foreach (var member in entity.Members)
                 {
                     var innerTreeNode = new TreeNode(member.Name);
                     outerTreeNode.Nodes.Add(innerTreeNode);
                 }
                 treeNode.Nodes.Add(outerTreeNode);
             }
             _entitiestrv.Nodes.Add(treeNode);
             // Only the root is expanded, so entity nodes start collapsed.
             treeNode.Expand();
         }

         private void _entitiestrv_AfterCheck(object sender, TreeViewEventArgs e)
         {

             // Setting Checked from code raises AfterCheck again with action Unknown. Those nested
             // events take the else branch, so only the user's own click or key runs the cascading
             // logic below.
             if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
             {
                 // Child Node Processing
                 if (e.Node.Parent != null)
                 {
                     // Unless NodesHelper reports the siblings as checked, the parent copies this
                     // node's new state, and the same test is repeated one level up for the
                     // grandparent.
                     if (!NodesHelper.AreSiblingNodesChecked(e.Node))
                     {
                         e.Node.Parent.Checked = e.Node.Checked;
                         if (e.Node.Parent.Parent != null)
                         {
                             if (!NodesHelper.AreSiblingNodesChecked(e.Node.Parent))
                             {
                                 e.Node.Parent.Parent.Checked = e.Node.Parent.Checked;
                             }
                         }
                     }
                     // CheckNodes is handed the node's new state after the ancestors are set.
                     NodesHelper.CheckNodes(e.Node, e.Node.Checked);
                 }

                     // Parent node processing
                 else
                 {
                     // Parent is null only for the "Entities" root.
                     NodesHelper.VerifyParent(e);
                     NodesHelper.CheckNodes(e.Node, e.Node.Checked);
                 }
             }
             else
             {
                 // Changes made by the code above arrive here and only go through VerifyParent.
                 NodesHelper.VerifyParent(e);
             }
         }

         private void Generatebtn_Click(object sender, EventArgs e)
         {
             // DialogResult is set only after Commit, so an exception in this block leaves the
             // dialog open.
             using (var transaction = _sculptureModel.Store.TransactionManager.BeginTransaction())
             {
                 foreach (TreeNode node in _entitiestrv.Nodes[0].Nodes)
                 {
                     if (node.Checked)
                     {
                         var entity = GetEntity(node.Text);
                         var dataContract = GetDataContract(node.Text);
                         var translatorRelations = new List<Relation>();
                         // An existing contract with the entity's name is reused, and only missing
                         // members are added. For example, if contract Customer already holds Id
                         // and the user ticks Id and Name, only Name is created.
                         if (dataContract == null)
                         {
                             dataContract = _sculptureModel.Store.ElementFactory.CreateElement(DataContract.DomainClassId) as DataContract;
                             _sculptureModel.DataContracts.Add(dataContract);
                             dataContract.Name = entity.Name;
                             MoldHelper.SetPropertyValue(dataContract, "Comment", MoldHelper.GetPropertyValue(entity, "Comment"));
                         }

                         foreach (TreeNode childNode in node.Nodes)
                         {
                             if (childNode.Checked)
                             {
                                 var member = GetMember(childNode.Text, entity);
                                 var dataMember = GetDataMember(childNode.Text, dataContract);
                                 if (dataMember == null)
                                 {
                                     dataMember = _sculptureModel.Store.ElementFactory.CreateElement(DataMember.DomainClassId) as DataMember;
                                     dataContract.DataMembers.Add(dataMember);
                                     dataMember.Name = member.Name;
                                     MoldHelper.SetPropertyValue(dataMember, "Type", MoldHelper.GetPropertyValue(member, "Type"));
                                     MoldHelper.SetPropertyValue(dataMember, "IsNullable", MoldHelper.GetPropertyValue(member, "IsNullable"));
                                     MoldHelper.SetPropertyValue(dataMember, "Comment", MoldHelper.GetPropertyValue(member, "Comment"));
                                 }

                                 // Every checked member is mapped, also one that an earlier run
                                 // already added to the contract.
                                 translatorRelations.Add(new Relation(entity.Name, member.Name, dataContract.Name, dataMember.Name));
                             }
                         }

                         // A translator is added only when the entity's DataContracts does not
                         // already contain this contract.
                         if (_translatorChkbx.Checked && !entity.DataContracts.Contains(dataContract))
                         {
                             var translator =
                                 new EntityDataContractTranslator(dataContract, entity)
                                 {
                            Name = entity.Name + "Translator"
                                 };

                             // The mapping string is built only from members ticked in this run.
                             MoldHelper.SetPropertyValue(translator, "MappingMembers", ModelElementHelper.GetAssociationStringByRelations(translatorRelations));
                         }

                         // No existing collection is looked up first, so every run with this box
                         // ticked adds another collection, such as "CustomerList" for contract
                         // Customer.
                         if (_dataCollectionChkbx.Checked)
                         {
                             var dataCollection = _sculptureModel.Store.ElementFactory.CreateElement(DataCollection.DomainClassId) as DataCollection;
                             entity.SculptureModel.DataCollections.Add(dataCollection);
                             dataCollection.Name = dataContract.Name + "List";
                             MoldHelper.SetPropertyValue(dataCollection, "ItemType", dataContract.Name);
                         }

                     }
                 }
                 transaction.Commit();

             }
             // Setting DialogResult on a modal form closes it with OK.
             DialogResult = DialogResult.OK;
         }

         /// <summary>
         /// Linear scan with exact, case-sensitive name comparison; it returns the first match or
         /// null.
         /// </summary>
         private DataContract GetDataContract(string dataContractName)
         {
             foreach (var dataContract in _sculptureModel.DataContracts)
             {
                 if (dataContract.Name == dataContractName)
                     return dataContract;
             }
             return null;
         }

         /// <summary>
         /// Same scan over one contract's members; a null contract would throw.
         /// </summary>
         private DataMember GetDataMember(string dataMemberName, DataContract dataContract)
         {
             foreach (var dataMember in dataContract.DataMembers)
             {
                 if (dataMember.Name == dataMemberName)
                     return dataMember;
             }
             return null;
         }

         private Entity GetEntity(string entityName)
         {
             foreach (var entity in _sculptureModel.Entities)
             {
                 if (entity.Name == entityName)
                     return entity;
             }
             return null;
         }

         /// <summary>
         /// Same scan over one entity's members; a null entity would throw.
         /// </summary>
         private Member GetMember(string MemberName, Entity entity)
         {
             foreach (var member in entity.Members)
             {
                 if (member.Name == MemberName)
                     return member;
             }
             return null;
         }
    }
}
