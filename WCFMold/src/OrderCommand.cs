/*
 * Supplies a toolbar command that renumbers the Order of every DataMember in the store, in
 * collection order starting at 1, across all DataContracts and then all FaultContracts. The
 * selected element only gives access to the store; the changes happen in one transaction, and a
 * per-contract summary is written to the Visual Studio output pane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Norderio.Sculpture.CommonHelpers;
using WCFMold.Helpers;

namespace WCFMold
{
    public class OrderCommand : ToolBarCommandSet
    {
        public override List<ToolBarCommand> GetToolBarCommandSet()
        {
            List<ToolBarCommand> commandSet = new List<ToolBarCommand>();
            commandSet.Add(
                new ToolBarCommand("Order Data Members", Resources.Order, OrderButtonClicked));

            return commandSet;
        }

        private void OrderButtonClicked(object sender, ModelElementEventArgs e)
        {
            // All Order writes share one transaction so they commit together; disposing it without
            // reaching Commit rolls them back.
            using (Transaction transaction = e.SelectedElement.Store.TransactionManager.BeginTransaction())
            {
                //Get the Output Window Pane
                DTE dte = e.SelectedElement.Store.GetService(typeof(DTE)) as DTE;
                OutputWindowPane outputWindow = GenerationHelper.ActivateOutputWindowPane(dte);
                outputWindow.Clear();
                int modifiedElementCounter = 0;

                //DataContracts
                foreach (DataContract dataContract in e.SelectedElement.Store.ElementDirectory.FindElements<DataContract>())
                {
                    // After the loop i is one past the last number used, so i - 1 is the member
                    // count: three members leave i at 4 and report 3.
                    int i = 1;
                    foreach (DataMember dataMember in dataContract.DataMembers)
                    {
                        MoldHelper.SetPropertyValue(dataMember, "Order", i.ToString());
                        i++;
                    }
                    outputWindow.OutputString(string.Format("Ordered '{0}' Members on the '{1}' Data Contract.{2}", i - 1, dataContract.Name, Environment.NewLine));
                    // Counts contracts, not members, so a contract with no members still adds one
                    // and reports 0 members.
                    modifiedElementCounter++;
                }
                //FaultContracts
                foreach (FaultContract faultContract in e.SelectedElement.Store.ElementDirectory.FindElements<FaultContract>())
                {
                    int i = 1;
                    foreach (DataMember dataMember in faultContract.DataMembers)
                    {
                        MoldHelper.SetPropertyValue(dataMember, "Order", i.ToString());
                        i++;
                    }
                    outputWindow.OutputString(string.Format("Ordered '{0}' Members on the '{1}' Fault Contract.{2}", i - 1, faultContract.Name, Environment.NewLine));
                    modifiedElementCounter++;
                }
                transaction.Commit();
                // Written after Commit, so the total appears only once the changes have been
                // committed.
                outputWindow.OutputString(string.Format("--- '{0}' element(s) modified. ---{1}", modifiedElementCounter, Environment.NewLine));
            }
        }
    }
}
