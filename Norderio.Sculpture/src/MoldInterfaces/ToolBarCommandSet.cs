using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// The toolbar buttons a mold adds to the designer.
    /// </summary>
    public abstract class ToolBarCommandSet
    {
        public abstract List<ToolBarCommand> GetToolBarCommandSet();
    }

    /// <summary>
    /// One toolbar button: its text, its image and what a click runs.
    /// </summary>
    public class ToolBarCommand
    {
        private string _text;
        private Image _image;
        private EventHandler<ModelElementEventArgs> _click;

        public ToolBarCommand(string text, Image image, EventHandler<ModelElementEventArgs> click)
        {
            _text = text;
            _image = image;
            _click = click;
        }

        public string Text
        {
            get { return _text; }
        }

        public Image Image
        {
            get { return _image; }
        }

        public EventHandler<ModelElementEventArgs> Click
        {
            get { return _click; }
        }
    }

    /// <summary>
    /// Carries the element selected in the designer when a toolbar button is clicked.
    /// </summary>
    public class ModelElementEventArgs : EventArgs
    {
        private ModelElement _selectedElement;

        public ModelElementEventArgs(ModelElement selectedElement)
        {
            _selectedElement = selectedElement;
        }

        public ModelElement SelectedElement
        {
            get { return _selectedElement; }
        }
    }
}
