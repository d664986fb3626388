using System;
using System.Windows.Forms;

namespace Norderio.MoldEditor
{
    /// <summary>
    /// Starts the mold editor. The first argument, if any, names the .mold file to open.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            MoldEditorForm form = new MoldEditorForm();
            if (args.Length > 0)
            {
                form.OpenMold(args[0]);
            }
            Application.Run(form);
        }
    }
}
