// Stand-in for the Visual Studio shell (Microsoft.VisualStudio.Shell): the registration attributes a package carries.
// Visual Studio reads them into its registry at setup; the example host reads the ones it acts on from the package type.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell
{
	public enum RegistrationMethod
	{
		Assembly
	}

	public enum VsDockStyle
	{
		Tabbed
	}

	public enum ToolWindowOrientation
	{
		Right
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class PackageRegistrationAttribute : Attribute
	{
		public bool UseManagedResourcesOnly { get; set; }
		public RegistrationMethod RegisterUsing { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class DefaultRegistryRootAttribute : Attribute
	{
		public DefaultRegistryRootAttribute(string root)
		{
			this.Root = root;
		}

		public string Root { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideMenuResourceAttribute : Attribute
	{
		public ProvideMenuResourceAttribute(int resourceID, int version)
		{
			this.ResourceID = resourceID;
			this.Version = version;
		}

		public int ResourceID { get; private set; }
		public int Version { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideToolWindowAttribute : Attribute
	{
		public ProvideToolWindowAttribute(Type toolType)
		{
			this.ToolType = toolType;
		}

		public Type ToolType { get; private set; }
		public bool MultiInstances { get; set; }
		public VsDockStyle Style { get; set; }
		public ToolWindowOrientation Orientation { get; set; }
		public string Window { get; set; }
	}

	/// <summary>
	/// The tool window is shown while a window of the given command UI context (an editor factory) is active.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideToolWindowVisibilityAttribute : Attribute
	{
		public ProvideToolWindowVisibilityAttribute(Type toolWindow, string commandUIGuid)
		{
			this.ToolWindow = toolWindow;
			this.CommandUIGuid = new Guid(commandUIGuid);
		}

		public Type ToolWindow { get; private set; }
		public Guid CommandUIGuid { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideLoadKeyAttribute : Attribute
	{
		public ProvideLoadKeyAttribute(string minimumEdition, string productVersion, string productName, string companyName, int resourceId)
		{
			this.MinimumEdition = minimumEdition;
			this.ProductVersion = productVersion;
			this.ProductName = productName;
			this.CompanyName = companyName;
			this.ResourceId = resourceId;
		}

		public string MinimumEdition { get; private set; }
		public string ProductVersion { get; private set; }
		public string ProductName { get; private set; }
		public string CompanyName { get; private set; }
		public int ResourceId { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class ProvideToolboxItemsAttribute : Attribute
	{
		public ProvideToolboxItemsAttribute(int version)
		{
			this.Version = version;
		}

		public int Version { get; private set; }
	}

	/// <summary>
	/// Registers an editor factory; nameResourceID names the editor in the package's VSPackage resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorFactoryAttribute : Attribute
	{
		public ProvideEditorFactoryAttribute(Type factoryType, short nameResourceID)
		{
			this.FactoryType = factoryType;
			this.NameResourceID = nameResourceID;
		}

		public Type FactoryType { get; private set; }
		public short NameResourceID { get; private set; }
		public __VSEDITORTRUSTLEVEL TrustLevel { get; set; }
	}

	/// <summary>
	/// Files with this extension open in the given editor factory.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideEditorExtensionAttribute : Attribute
	{
		public ProvideEditorExtensionAttribute(Type factoryType, string extension, int priority)
		{
			this.FactoryType = factoryType;
			this.Extension = extension;
			this.Priority = priority;
		}

		public Type FactoryType { get; private set; }
		public string Extension { get; private set; }
		public int Priority { get; private set; }
	}
}
