/*
 * Declares a user control whose size, height and point list are dependency properties, so XAML can
 * bind, style or animate them. The CLR properties only wrap GetValue and SetValue, and the
 * constructor gives each instance local values before InitializeComponent loads the XAML content.
 */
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
        /// <summary>
        /// The registered defaults are 0.0, but the constructor sets 100 on each instance as a
        /// local value, and that takes precedence over the metadata default.
        /// </summary>
        public static readonly DependencyProperty ProfileSizeProperty =
            DependencyProperty.Register("ProfileSize", typeof(double), typeof(ProfileControl), new PropertyMetadata(0.0));
        public static readonly DependencyProperty ProfileHeightProperty =
            DependencyProperty.Register("ProfileHeight", typeof(double), typeof(ProfileControl), new PropertyMetadata(0.0));
        /// <summary>
        /// The metadata default is null rather than a collection, because a mutable reference
        /// default in metadata would be shared by every instance.
        /// </summary>
        public static readonly DependencyProperty ProfilePointsProperty =
            DependencyProperty.Register("ProfilePoints", typeof(PointCollection), typeof(ProfileControl), new PropertyMetadata(null));

        public double         ProfileSize
        {
            get { return (double)GetValue(ProfileSizeProperty); }
            set { SetValue(ProfileSizeProperty, value); }
        }
        public double         ProfileHeight
        {
            get { return (double)GetValue(ProfileHeightProperty); }
            set { SetValue(ProfileHeightProperty, value); }
        }
        public PointCollection ProfilePoints
        {
            get { return (PointCollection)GetValue(ProfilePointsProperty); }
            set { SetValue(ProfilePointsProperty, value); }
        }
        
        /// <summary>
        /// The values set here are replaced by bindings made after construction.
        /// </summary>
        public ProfileControl()
        {
            ProfileSize = 100;
            ProfileHeight = 100;
            // Each control gets its own collection, so adding points to one control never changes
            // another.
            ProfilePoints = new PointCollection();
            InitializeComponent();
        }
    }
}
