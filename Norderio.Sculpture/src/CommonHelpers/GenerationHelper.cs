/*
 * Finds or creates the Sculpture pane in the Output window through the DTE automation model and
 * brings it to the front.
 */
using EnvDTE;

namespace Norderio.Sculpture.CommonHelpers
{
    public static class GenerationHelper
    {
        public const string OutputPaneName = "Sculpture";

        /// <summary>
        /// Shows the "Sculpture" pane of the output window, creating it the first time.
        /// </summary>
        public static OutputWindowPane ActivateOutputWindowPane(DTE dte)
        {
            // The Output tool window is found by its kind constant; its Object is the OutputWindow
            // that holds the panes.
            OutputWindow outputWindow = dte.Windows.Item(Constants.vsWindowKindOutput).Object as OutputWindow;
            OutputWindowPane pane = null;
            foreach (OutputWindowPane existing in outputWindow.OutputWindowPanes)
            {
                if (existing.Name == OutputPaneName)
                    pane = existing;
            }
            if (pane == null)
                pane = outputWindow.OutputWindowPanes.Add(OutputPaneName);
            pane.Activate();
            return pane;
        }
    }
}
