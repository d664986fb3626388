// Stand-in for Visual Studio's DSL Tools runtime: design-time attributes resolved from resources, and toolbox items.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;

namespace Microsoft.VisualStudio.Modeling.Design
{
	/// <summary>Looks a key up in the resources of the given base name in the assembly of the given type; the key when missing.</summary>
	internal static class ResourceLookup
	{
		internal static string GetString(string key, Type resourceType, string baseName)
		{
			try
			{
				string value = new ResourceManager(baseName, resourceType.Assembly).GetString(key);
				return value ?? key;
			}
			catch (MissingManifestResourceException)
			{
				return key;
			}
		}
	}

	/// <summary>A display name read from resources.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DisplayNameResourceAttribute : DisplayNameAttribute
	{
		private string resourceKey;
		private Type resourceType;
		private string baseName;

		public DisplayNameResourceAttribute(string resourceKey, Type resourceType, string baseName)
		{
			this.resourceKey = resourceKey;
			this.resourceType = resourceType;
			this.baseName = baseName;
		}

		public override string DisplayName
		{
			get { return ResourceLookup.GetString(this.resourceKey, this.resourceType, this.baseName); }
		}
	}

	/// <summary>A description read from resources.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class DescriptionResourceAttribute : DescriptionAttribute
	{
		private string resourceKey;
		private Type resourceType;
		private string baseName;

		public DescriptionResourceAttribute(string resourceKey, Type resourceType, string baseName)
		{
			this.resourceKey = resourceKey;
			this.resourceType = resourceType;
			this.baseName = baseName;
		}

		public override string Description
		{
			get { return ResourceLookup.GetString(this.resourceKey, this.resourceType, this.baseName); }
		}
	}

	/// <summary>A property grid category read from resources.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public sealed class CategoryResourceAttribute : CategoryAttribute
	{
		private Type resourceType;
		private string baseName;

		public CategoryResourceAttribute(string resourceKey, Type resourceType, string baseName)
			: base(resourceKey)
		{
			this.resourceType = resourceType;
			this.baseName = baseName;
		}

		protected override string GetLocalizedString(string value)
		{
			return ResourceLookup.GetString(value, this.resourceType, this.baseName);
		}
	}

	/// <summary>A toolbox item that creates model elements from its prototype.</summary>
	[Serializable]
	public class ModelingToolboxItem : ToolboxItem
	{
		public ModelingToolboxItem(string id, int position, string displayName, Bitmap bitmap, string tabNameId, string tabName,
			string f1Keyword, string tooltip, ElementGroupPrototype prototype, ICollection filters)
		{
			this.Id = id;
			this.Position = position;
			this.TabName = tabName;
			this.Prototype = prototype;
			this.DisplayName = displayName;
			if (bitmap != null)
				this.Bitmap = bitmap;
			if (filters != null)
				this.Filter = filters;
		}

		public string Id { get; private set; }

		public int Position { get; private set; }

		public string TabName { get; private set; }

		/// <summary>The elements a drop creates; null for a connection tool.</summary>
		public ElementGroupPrototype Prototype { get; private set; }
	}
}
