// Stand-in for Visual Studio's DSL Tools runtime: its CLS compliance, and the namespaces the built code only imports.
[assembly: System.CLSCompliant(true)]

namespace Microsoft.VisualStudio.Modeling.Immutability
{
	internal static class NamespaceMarker
	{
	}
}

namespace Microsoft.VisualStudio.Modeling.Integration
{
	internal static class NamespaceMarker
	{
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement
{
	internal static class NamespaceMarker
	{
	}
}
