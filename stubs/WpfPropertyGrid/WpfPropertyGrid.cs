// Stand-in for the third-party WPF property grid control (System.Windows.Controls.WpfPropertyGrid)
// the configuration window's XAML uses; that control is not available here. It is compiled into
// the configuration tool and hosts Windows Forms' PropertyGrid, which lists the selected object's
// browsable properties by category, edits them through their TypeConverters and writes each edit
// back through the property's setter.
using System.Windows.Forms.Integration;

namespace System.Windows.Controls
{
    public class WpfPropertyGrid : UserControl
    {
        private readonly System.Windows.Forms.PropertyGrid _propertyGrid = new System.Windows.Forms.PropertyGrid();

        public WpfPropertyGrid()
        {
            MinHeight = 200;
            Content = new WindowsFormsHost { Child = _propertyGrid };
        }

        /// <summary>
        /// The object whose properties are shown; null empties the grid.
        /// </summary>
        public object SelectedObject
        {
            get { return _propertyGrid.SelectedObject; }
            set { _propertyGrid.SelectedObject = value; }
        }

        /// <summary>
        /// Reads the selected object's properties again, so changed values and Browsable
        /// attributes show.
        /// </summary>
        public void RefreshPropertyList()
        {
            _propertyGrid.Refresh();
        }
    }
}
