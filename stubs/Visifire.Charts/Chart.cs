// Stand-in for the Visifire chart control (Visifire.Charts), a renderer that no registry serves. It only holds the
// series, titles, axes and settings that the client's view models give it, with the members they call; it draws
// nothing.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Visifire.Charts
{
    public enum RenderAs
    {
        Column,
        Line,
        Pie
    }

    public enum AxisTypes
    {
        Primary
    }

    public class Chart : Control
    {
        public Chart()
        {
            Series = new ObservableCollection<DataSeries>();
            Titles = new ObservableCollection<Title>();
            AxesY = new ObservableCollection<Axis>();
        }

        public ObservableCollection<DataSeries> Series { get; private set; }
        public ObservableCollection<Title> Titles { get; private set; }
        public ObservableCollection<Axis> AxesY { get; private set; }
        /// <summary>
        /// These are plain properties in this stub, whereas Visifire's are dependency properties,
        /// so a binding cannot target them.
        /// </summary>
        public bool ToolBarEnabled { get; set; }
        public bool ScrollingEnabled { get; set; }
        public bool View3D { get; set; }
        public double DataPointWidth { get; set; }
    }

    /// <summary>
    /// Title has no members in this stub, whereas Visifire's carries its text and styling.
    /// </summary>
    public class Title
    {
    }

    public class Axis
    {
        public double? AxisMinimum { get; set; }
        public AxisTypes AxisType { get; set; }
        public string Suffix { get; set; }
    }

    public class DataSeries
    {
        public DataSeries()
        {
            DataPoints = new ObservableCollection<DataPoint>();
        }

        public RenderAs RenderAs { get; set; }
        public AxisTypes AxisYType { get; set; }
        public bool ShowInLegend { get; set; }
        public Brush Color { get; set; }
        public bool ShadowEnabled { get; set; }
        public ObservableCollection<DataPoint> DataPoints { get; private set; }
    }

    public class DataPoint : FrameworkElement
    {
        public string AxisXLabel { get; set; }
        public double YValue { get; set; }
        public string ToolTipText { get; set; }
        public bool LabelEnabled { get; set; }
        public double LabelFontSize { get; set; }
        public string LabelText { get; set; }
        public Brush Color { get; set; }
        public Brush MarkerColor { get; set; }
        public Thickness MarkerBorderThickness { get; set; }
        public bool ShadowEnabled { get; set; }
    }
}
