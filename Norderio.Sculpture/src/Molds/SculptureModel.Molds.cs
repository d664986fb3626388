using System;
using System.Collections.Generic;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture
{
	/// <summary>
	/// The plug-ins of the loaded molds that the model does not run itself: output conditions for the
	/// generator, selection monitors and toolbar commands for the package's tool window.
	/// </summary>
	public partial class SculptureModel
	{
		#region Variables

		private List<IOutputCondition> _outputConditions = new List<IOutputCondition>();

		private List<Type> _selectionMonitorTypes = new List<Type>();

		private List<ToolBarCommandSet> _toolBarCommandSets = new List<ToolBarCommandSet>();

		#endregion

		#region Properties

		[CLSCompliant(false)]
		public List<IOutputCondition> OutputConditions
		{
			get { return this._outputConditions; }
		}

		/// <summary>
		/// The ISelectionMonitor controls of the molds; the tool window that shows them creates them.
		/// </summary>
		public List<Type> SelectionMonitorTypes
		{
			get { return this._selectionMonitorTypes; }
		}

		[CLSCompliant(false)]
		public List<ToolBarCommandSet> ToolBarCommandSets
		{
			get { return this._toolBarCommandSets; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The condition a template of the mold names by its ConditionId or its type name, found in the
		/// mold's assembly or in those of its base molds; null when there is none.
		/// </summary>
		[CLSCompliant(false)]
		public IOutputCondition GetOutputCondition(Mold mold, string condition)
		{
			for (; mold != null; mold = this._molds.Find(delegate(Mold m) { return m.Name == mold.BaseMold; }))
			{
				foreach (IOutputCondition outputCondition in this._outputConditions)
				{
					Type type = outputCondition.GetType();
					if (type.Assembly == mold.Assembly && (outputCondition.ConditionId == condition || type.FullName == condition || type.Name == condition))
						return outputCondition;
				}
			}
			return null;
		}

		#endregion
	}
}
