using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace ZoomControlWPF
{
    /// <summary>
    /// ProfileControl.xaml 的交互逻辑
    /// </summary>
    public partial class ProfileControl : UserControl
    {
        double m_ProfileSize;
        double m_ProfileHeight;
        PointCollection m_ProfilePoints;
        
        public double         ProfileSize
        {
            get { return m_ProfileSize; }
            set { m_ProfileSize = value; }
        }
        public double         ProfileHeight
        {
            get { return m_ProfileHeight; }
            set { m_ProfileHeight = value; }
        }
        /// <summary>
        /// The default is an empty collection. The setter replaces the whole collection.
        /// </summary>
        public PointCollection ProfilePoints
        {
            get { return m_ProfilePoints; }
            set { m_ProfilePoints = value; }
        }
        
        /// <summary>
        /// These are plain CLR properties, not dependency properties. Changing them raises no
        /// notification for bindings or layout.
        /// </summary>
        public ProfileControl()
        {
            ProfileSize = 100;
            ProfileHeight = 100;
            ProfilePoints = new PointCollection();
            InitializeComponent();
        }
    }
}
