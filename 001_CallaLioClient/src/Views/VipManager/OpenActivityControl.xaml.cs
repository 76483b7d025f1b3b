/*
 * User control that only loads its markup and sets no data context.
 */
using System.Windows.Controls;

namespace CallaLio.Client.Views.VipManager
{
    public partial class OpenActivityControl : UserControl
    {
        public OpenActivityControl()
        {
            InitializeComponent();
        }
    }
}
