/*
 * Window class whose constructor only builds its XAML-declared content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace CallaLio.Client.Views.MainWindow
{
    public partial class MainWindow
    {
        public MainWindow()
            : base()
        {
            InitializeComponent();
        }
    }
}
