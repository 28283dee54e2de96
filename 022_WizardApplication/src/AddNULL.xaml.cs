using System.Windows;
using System.Windows.Controls;

namespace WizardApplication
{
    /// <summary>
    /// Interaction logic for AddNULL.xaml
    /// </summary>
    public partial class AddNULL : UserControl
    {
        /// <summary>
        /// This step has no logic of its own. It only builds its empty layout.
        /// </summary>
        public AddNULL()
        {
            InitializeComponent();
        }
    }
}
