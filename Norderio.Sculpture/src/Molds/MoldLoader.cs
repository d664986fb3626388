using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Loads the molds a model names when the model is opened, and registers their plug-ins with it.
	/// </summary>
	public static class MoldLoader
	{
		/// <summary>
		/// Where the build lays out the molds: molds/&lt;Name&gt;/&lt;Name&gt;.mold beside this assembly
		/// (where it was loaded from, not a shadow copy).
		/// </summary>
		public static string MoldsFolder
		{
			get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(MoldLoader).Assembly.CodeBase).LocalPath), "molds"); }
		}

		/// <summary>
		/// Reads the molds of MoldReferences (';'-separated .mold paths relative to the model file, or
		/// names of molds in MoldsFolder), and the base molds they name, into SculptureModel.Molds.
		/// A mold that can't be found is reported among the load messages and the others load.
		/// </summary>
		public static void LoadMolds(SculptureModel model, string modelFilePath, SerializationResult serializationResult)
		{
			model.Molds = new List<Mold>();
			model.Validators.Clear();
			model.PropertyChangeInterfaces.Clear();
			model.PreGenerateActions.Clear();
			model.PostGenerateActions.Clear();
			model.OutputConditions.Clear();
			model.SelectionMonitorTypes.Clear();
			model.ToolBarCommandSets.Clear();

			foreach (string reference in (model.MoldReferences ?? string.Empty).Split(';'))
			{
				if (reference.Trim().Length > 0)
					LoadMold(model, modelFilePath, reference.Trim(), serializationResult);
			}
			for (int i = 0; i < model.Molds.Count; i++)
			{
				string baseMold = model.Molds[i].BaseMold;
				if (!string.IsNullOrEmpty(baseMold) && !model.Molds.Exists(delegate(Mold m) { return m.Name == baseMold; }))
					LoadMold(model, modelFilePath, baseMold, serializationResult);
			}
			foreach (Mold mold in model.Molds)
				Register(model, mold);
		}

		private static void LoadMold(SculptureModel model, string modelFilePath, string reference, SerializationResult serializationResult)
		{
			string path = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(modelFilePath)), reference);
			if (!File.Exists(path))
				path = Path.Combine(Path.Combine(MoldsFolder, reference), reference + ".mold");
			if (!File.Exists(path))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMold(serializationResult, modelFilePath, reference);
				return;
			}

			Mold mold;
			using (StreamReader reader = new StreamReader(path))
				mold = (Mold)new XmlSerializer(typeof(Mold)).Deserialize(reader);
			mold.Path = Path.GetDirectoryName(Path.GetFullPath(path));
			mold.Assembly = Assembly.LoadFrom(Path.Combine(mold.Path, mold.AssemblyPath));
			foreach (DynamicProperty property in mold.Properties)
				property.Mold = mold;
			model.Molds.Add(mold);
		}

		/// <summary>
		/// Creates each public plug-in class of the mold's assembly and files it by its interface.
		/// </summary>
		private static void Register(SculptureModel model, Mold mold)
		{
			foreach (Type type in mold.Assembly.GetExportedTypes())
			{
				if (type.IsAbstract || type.IsInterface)
					continue;
				if (typeof(ISelectionMonitor).IsAssignableFrom(type))
				{
					model.SelectionMonitorTypes.Add(type);
					continue;
				}
				if (!typeof(IModelElementValidator).IsAssignableFrom(type) && !typeof(IPropertyMonitor).IsAssignableFrom(type)
					&& !typeof(IPreGenerate).IsAssignableFrom(type) && !typeof(IPostGenerate).IsAssignableFrom(type)
					&& !typeof(IOutputCondition).IsAssignableFrom(type) && !typeof(ToolBarCommandSet).IsAssignableFrom(type))
					continue;

				object plugIn = ObjectHelper.CreateInstance(type);
				if (plugIn is IModelElementValidator)
					Add(model.Validators, ((IModelElementValidator)plugIn).ValidateOn, (IModelElementValidator)plugIn);
				if (plugIn is IPropertyMonitor)
				{
					foreach (ElementType elementType in GetNotifiedTypes(mold, ((IPropertyMonitor)plugIn).NotifyOn))
						Add(model.PropertyChangeInterfaces, elementType, (IPropertyMonitor)plugIn);
				}
				if (plugIn is IPreGenerate)
					model.PreGenerateActions.Add((IPreGenerate)plugIn);
				if (plugIn is IPostGenerate)
					model.PostGenerateActions.Add((IPostGenerate)plugIn);
				if (plugIn is IOutputCondition)
					model.OutputConditions.Add((IOutputCondition)plugIn);
				if (plugIn is ToolBarCommandSet)
					model.ToolBarCommandSets.Add((ToolBarCommandSet)plugIn);
			}
		}

		/// <summary>
		/// Self stands for the element types the mold's own properties apply to.
		/// </summary>
		private static List<ElementType> GetNotifiedTypes(Mold mold, ElementType notifyOn)
		{
			List<ElementType> elementTypes = new List<ElementType>();
			if (notifyOn != ElementType.Self)
				elementTypes.Add(notifyOn);
			else
			{
				foreach (DynamicProperty property in mold.Properties)
				{
					if (!elementTypes.Contains(property.AppliedTo))
						elementTypes.Add(property.AppliedTo);
				}
			}
			return elementTypes;
		}

		private static void Add<T>(Hashtable registry, ElementType elementType, T plugIn)
		{
			List<T> plugIns = registry[elementType] as List<T>;
			if (plugIns == null)
				registry[elementType] = plugIns = new List<T>();
			plugIns.Add(plugIn);
		}
	}
}
