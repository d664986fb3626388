using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;

namespace VisualStudioHost
{
	/// <summary>
	/// Starts the Sculpture package as Visual Studio would and opens a model in it:
	///   VisualStudioHost model.sculpture [--solution DIR] [--select NAME | --command NAME | --add TOOL |
	///     --connect TOOL SOURCE TARGET | --delete NAME | --save FILE]...
	/// The solution folder (by default the model's folder) gives the DTE's projects. The options run in the order
	/// given; then a form shows the document and the package's tool windows.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("VisualStudioHost model.sculpture [--solution DIR] [--select NAME | --command NAME | --add TOOL | --connect TOOL SOURCE TARGET | --delete NAME | --save FILE]...");
				return 1;
			}
			string modelFile = Path.GetFullPath(args[0]);
			string solutionDirectory = Path.GetDirectoryName(modelFile);
			for (int i = 1; i < args.Length - 1; i++)
			{
				if (args[i] == "--solution")
					solutionDirectory = Path.GetFullPath(args[i + 1]);
			}

			Application.EnableVisualStyles();
			HostOutput output = new HostOutput();
			Shell shell = new Shell(solutionDirectory, output);
			Package package = shell.LoadPackage(Assembly.Load("Norderio.Sculpture.DslPackage"));
			ModelingDocView view = shell.OpenDocument(modelFile);
			output.WriteLine("Opened " + modelFile + " in the " + EditorName(package));
			ListMessages(view, output);

			for (int i = 1; i < args.Length - 1; i += args[i] == "--connect" ? 4 : 2)
			{
				try
				{
					if (args[i] == "--select")
						output.WriteLine((shell.Select(args[i + 1]) ? "Selected " : "No element named ") + args[i + 1]);
					else if (args[i] == "--command")
					{
						output.WriteLine((shell.RunCommand(args[i + 1]) ? "Ran " : "No command ") + args[i + 1]);
						ListMessages(view, output);
					}
					else if (args[i] == "--add")
					{
						IList<ModelElement> elements = shell.Add(args[i + 1]);
						foreach (ModelElement element in elements ?? new ModelElement[0])
							output.WriteLine("Added " + SerializationUtilities.GetElementName(element));
						if (elements == null)
							output.WriteLine("Refused: the diagram does not take " + args[i + 1]);
					}
					else if (args[i] == "--connect" && i + 3 < args.Length)
					{
						IList<ElementLink> links = shell.Connect(args[i + 1], args[i + 2], args[i + 3]);
						foreach (ElementLink link in links ?? new ElementLink[0])
							output.WriteLine("Linked " + args[i + 2] + " to " + args[i + 3] + ": " + link.GetDomainClass().Name + " " + SerializationUtilities.GetElementName(link));
						if (links == null)
							output.WriteLine("Refused: " + args[i + 1] + " does not connect " + args[i + 2] + " to " + args[i + 3]);
					}
					else if (args[i] == "--delete")
					{
						shell.Delete(args[i + 1]);
						output.WriteLine("Deleted " + args[i + 1]);
					}
					else if (args[i] == "--save")
					{
						view.DocData.SaveDocData(Path.GetFullPath(args[i + 1]));
						output.WriteLine("Saved " + view.DocData.FileName);
					}
				}
				catch (ArgumentException e)
				{
					// A toolbox item or element not found: one line, and the run goes on.
					output.WriteLine(e.Message);
				}
			}

			Application.Run(new HostForm(shell, view, output));
			return 0;
		}

		/// <summary>
		/// The editor's name, resource 103 of the package's VSPackage resources, as its ProvideEditorFactory names it.
		/// </summary>
		private static string EditorName(Package package)
		{
			ProvideEditorFactoryAttribute factory = (ProvideEditorFactoryAttribute)package.GetType().GetCustomAttributes(typeof(ProvideEditorFactoryAttribute), true)[0];
			ResourceManager resources = new ResourceManager(package.GetType().Namespace + ".VSPackage", package.GetType().Assembly);
			return resources.GetString(factory.NameResourceID.ToString());
		}

		/// <summary>
		/// The error list: the messages of the document's last validation.
		/// </summary>
		private static void ListMessages(ModelingDocView view, TextWriter output)
		{
			foreach (ValidationMessage message in view.DocData.ValidationController.ValidationMessages)
				output.WriteLine(message.Type + ": " + message.Description);
		}
	}

	/// <summary>
	/// The host's output: printed, and shown in the form's output box once it exists.
	/// </summary>
	public class HostOutput : TextWriter
	{
		private StringBuilder text = new StringBuilder();

		public event EventHandler Written;

		public override Encoding Encoding
		{
			get { return Encoding.UTF8; }
		}

		public string Text
		{
			get { return this.text.ToString(); }
		}

		public override void Write(char value)
		{
			this.Write(value.ToString());
		}

		public override void Write(string value)
		{
			Console.Write(value);
			this.text.Append(value);
			if (this.Written != null)
				this.Written(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A plain form: the document in the middle, the shown tool windows beside it, the output below; File > Save
	/// (Ctrl+S) saves the document.
	/// </summary>
	public class HostForm : Form
	{
		private TextBox outputBox = new TextBox();

		public HostForm(Shell shell, ModelingDocView view, HostOutput output)
		{
			this.Text = "Sculpture - " + Path.GetFileName(view.DocData.FileName);
			this.Size = new System.Drawing.Size(1200, 760);

			Control document = (Control)view.Window;
			document.Dock = DockStyle.Fill;
			this.Controls.Add(document);

			foreach (Frame frame in shell.Frames)
			{
				GroupBox box = new GroupBox();
				box.Text = frame.Pane.Caption;
				box.Dock = DockStyle.Right;
				box.Width = frame.Pane is ModelExplorerToolWindow ? 260 : 560;
				box.Visible = frame.IsShown;
				Control window = (Control)frame.Pane.Window;
				window.Dock = DockStyle.Fill;
				box.Controls.Add(window);
				this.Controls.Add(box);
				frame.Shown += delegate { box.Visible = true; };
			}

			this.outputBox.Multiline = true;
			this.outputBox.ReadOnly = true;
			this.outputBox.ScrollBars = ScrollBars.Vertical;
			this.outputBox.Dock = DockStyle.Bottom;
			this.outputBox.Height = 160;
			this.outputBox.Text = output.Text.Replace("\n", Environment.NewLine);
			this.Controls.Add(this.outputBox);
			output.Written += delegate { this.outputBox.Text = output.Text.Replace("\n", Environment.NewLine); };

			ToolStripMenuItem save = new ToolStripMenuItem("&Save", null, delegate
			{
				view.DocData.SaveDocData(view.DocData.FileName);
				output.WriteLine("Saved " + view.DocData.FileName);
			});
			save.ShortcutKeys = Keys.Control | Keys.S;
			MenuStrip menu = new MenuStrip();
			menu.Items.Add(new ToolStripMenuItem("&File", null, save));
			this.MainMenuStrip = menu;
			this.Controls.Add(menu);
		}
	}
}
