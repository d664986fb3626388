using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml.Linq;
using EnvDTE;

namespace VisualStudioHost
{
	/// <summary>
	/// Hands the calls made on a Visual Studio interface (automation or shell interop) to the same-named public members
	/// of a plain object, so the host implements only the members that are called; any other throws NotImplementedException.
	/// </summary>
	public class Automation : RealProxy, IRemotingTypeInfo
	{
		private Type interfaceType;
		private object target;

		private Automation(Type interfaceType, object target)
			: base(interfaceType)
		{
			this.interfaceType = interfaceType;
			this.target = target;
		}

		public string TypeName
		{
			get { return this.interfaceType.FullName; }
			set { }
		}

		/// <summary>
		/// Casts to the interface and to the interfaces that are the same COM interface (DTE and _DTE share one Guid).
		/// </summary>
		public bool CanCastTo(Type fromType, object o)
		{
			return fromType.IsAssignableFrom(this.interfaceType) || fromType.GUID == this.interfaceType.GUID;
		}

		public static T Of<T>(object target)
		{
			return (T)new Automation(typeof(T), target).GetTransparentProxy();
		}

		public override IMessage Invoke(IMessage msg)
		{
			IMethodCallMessage call = (IMethodCallMessage)msg;
			MethodInfo method = this.target.GetType().GetMethod(call.MethodName, BindingFlags.Public | BindingFlags.Instance);
			if (method == null)
				return new ReturnMessage(new NotImplementedException(call.MethodBase.DeclaringType.Name + "." + call.MethodName), call);
			object[] args = call.Args;
			try
			{
				object result = method.Invoke(this.target, args);
				return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
			}
			catch (TargetInvocationException e)
			{
				return new ReturnMessage(e.InnerException, call);
			}
		}
	}

	/// <summary>
	/// The automation model (DTE) of the host: design mode, the solution folder and the output window.
	/// </summary>
	public class HostDte
	{
		private string solutionDirectory;
		private HostOutputWindow outputWindow;

		public HostDte(string solutionDirectory, TextWriter output)
		{
			this.solutionDirectory = solutionDirectory;
			this.outputWindow = new HostOutputWindow(output);
		}

		public vsIDEMode Mode
		{
			get { return vsIDEMode.vsIDEModeDesign; }
		}

		public Solution Solution
		{
			get { return Automation.Of<Solution>(new HostSolution(this.solutionDirectory)); }
		}

		public Windows Windows
		{
			get { return Automation.Of<Windows>(this); }
		}

		/// <summary>
		/// Windows.Item: the output window is the one window the host has.
		/// </summary>
		public Window Item(object index)
		{
			if (!EnvDTE.Constants.vsWindowKindOutput.Equals(index))
				throw new ArgumentException("No window " + index);
			return Automation.Of<Window>(this.outputWindow);
		}
	}

	/// <summary>
	/// A solution folder on disk: every *.csproj under it is a project.
	/// </summary>
	public class HostSolution
	{
		private string directory;

		public HostSolution(string directory)
		{
			this.directory = directory;
		}

		public Projects Projects
		{
			get
			{
				List<Project> projects = new List<Project>();
				if (this.directory != null)
				{
					foreach (string file in Directory.GetFiles(this.directory, "*.csproj", SearchOption.AllDirectories))
						projects.Add(Automation.Of<Project>(new HostProject(file)));
				}
				return Automation.Of<Projects>(new Items<Project>(projects));
			}
		}
	}

	/// <summary>
	/// A collection of automation objects.
	/// </summary>
	public class Items<T>
	{
		private List<T> items;

		public Items(List<T> items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return this.items.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		/// <summary>
		/// An item by its one-based index or by its name.
		/// </summary>
		public T Item(object index)
		{
			if (index is string)
				return this.items.Find(delegate(T item) { return (string)item.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, item, null) == (string)index; });
			return this.items[Convert.ToInt32(index) - 1];
		}

		/// <summary>
		/// ProjectItems.AddFromFile: a file on disk is in its project already.
		/// </summary>
		public ProjectItem AddFromFile(string fileName)
		{
			return Automation.Of<ProjectItem>(new HostProjectItem(fileName));
		}
	}

	/// <summary>
	/// A project file and the files and folders beside it.
	/// </summary>
	public class HostProject
	{
		private string fileName;

		public HostProject(string fileName)
		{
			this.fileName = fileName;
		}

		public string Name
		{
			get { return Path.GetFileNameWithoutExtension(this.fileName); }
		}

		public string FullName
		{
			get { return this.fileName; }
		}

		public string Kind
		{
			get { return "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"; }
		}

		public ProjectItems ProjectItems
		{
			get { return HostProjectItem.ItemsOf(Path.GetDirectoryName(this.fileName)); }
		}

		/// <summary>
		/// The language-specific project object; a project on disk is never a solution folder.
		/// </summary>
		public object Object
		{
			get { return null; }
		}
	}

	/// <summary>
	/// A file or folder of a project; a folder's items are its entries.
	/// </summary>
	public class HostProjectItem
	{
		private string path;

		public HostProjectItem(string path)
		{
			this.path = path;
		}

		public static ProjectItems ItemsOf(string directory)
		{
			List<ProjectItem> items = new List<ProjectItem>();
			if (Directory.Exists(directory))
			{
				foreach (string entry in Directory.GetFileSystemEntries(directory))
				{
					if (!entry.EndsWith(".csproj") && Path.GetFileName(entry) != "bin" && Path.GetFileName(entry) != "obj")
						items.Add(Automation.Of<ProjectItem>(new HostProjectItem(entry)));
				}
			}
			return Automation.Of<ProjectItems>(new Items<ProjectItem>(items));
		}

		public string Name
		{
			get { return Path.GetFileName(this.path); }
		}

		public ProjectItems ProjectItems
		{
			get { return ItemsOf(this.path); }
		}

		public Properties Properties
		{
			get { return Automation.Of<Properties>(this); }
		}

		/// <summary>
		/// Properties.Item: the file's BuildAction is the one property the host keeps.
		/// </summary>
		public Property Item(object name)
		{
			if (!"BuildAction".Equals(name))
				throw new ArgumentException("No property " + name);
			return Automation.Of<Property>(new HostBuildAction(this.path));
		}
	}

	/// <summary>
	/// The BuildAction of a file: setting it writes the file's item, of the type the prjBuildAction value names, into the
	/// nearest project file above the file.
	/// </summary>
	public class HostBuildAction
	{
		private string path;

		public HostBuildAction(string path)
		{
			this.path = path;
		}

		public object Value
		{
			set
			{
				string directory = Path.GetDirectoryName(this.path);
				while (Directory.GetFiles(directory, "*.csproj").Length == 0)
					directory = Path.GetDirectoryName(directory);
				string projectFile = Directory.GetFiles(directory, "*.csproj")[0];
				string include = this.path.Substring(directory.Length + 1);
				XDocument project = XDocument.Load(projectFile);
				XName itemType = project.Root.Name.Namespace + value.ToString().Replace("prjBuildAction", string.Empty);
				XElement item = null;
				foreach (XElement element in project.Root.Elements().Elements())
				{
					if ((string)element.Attribute("Include") == include)
						item = element;
				}
				if (item == null)
					project.Root.Add(new XElement(project.Root.Name.Namespace + "ItemGroup", new XElement(itemType, new XAttribute("Include", include))));
				else
					item.Name = itemType;
				project.Save(projectFile);
			}
		}
	}

	/// <summary>
	/// The output window (Window.Object) and its panes (OutputWindowPanes).
	/// </summary>
	public class HostOutputWindow
	{
		private TextWriter output;
		private List<OutputWindowPane> panes = new List<OutputWindowPane>();

		public HostOutputWindow(TextWriter output)
		{
			this.output = output;
		}

		public object Object
		{
			get { return Automation.Of<OutputWindow>(this); }
		}

		public OutputWindowPanes OutputWindowPanes
		{
			get { return Automation.Of<OutputWindowPanes>(this); }
		}

		public int Count
		{
			get { return this.panes.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return this.panes.GetEnumerator();
		}

		public OutputWindowPane Add(string name)
		{
			OutputWindowPane pane = Automation.Of<OutputWindowPane>(new HostOutputPane(name, this.output));
			this.panes.Add(pane);
			return pane;
		}
	}

	/// <summary>
	/// An output window pane that writes what it is given to the host's output.
	/// </summary>
	public class HostOutputPane
	{
		private string name;
		private TextWriter output;

		public HostOutputPane(string name, TextWriter output)
		{
			this.name = name;
			this.output = output;
		}

		public string Name
		{
			get { return this.name; }
		}

		public void OutputString(string text)
		{
			this.output.Write(text);
		}

		/// <summary>
		/// Printed text stays printed.
		/// </summary>
		public void Clear()
		{
		}

		/// <summary>
		/// The host's output is always in view.
		/// </summary>
		public void Activate()
		{
		}
	}
}
