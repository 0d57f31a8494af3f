using System.ComponentModel;

namespace ZoomControlWPF
{
    /// <summary>
    /// Where the density profile is drawn over the image: the profile's top-left corner (Left,
    /// Top), its rotation (Angle in degrees about RotateX, RotateY), and the line being dragged for
    /// a line profile (LineStart to LineEnd). All in the profile canvas's coordinates.
    /// </summary>
    public class ProfilePositionInfo : INotifyPropertyChanged
    {
        private double m_Left;
        private double m_Top;
        private double m_Angle;
        private double m_RotateX;
        private double m_RotateY;
        private double m_LineStartX;
        private double m_LineStartY;
        private double m_LineEndX;
        private double m_LineEndY;

        public double Left
        {
            get { return m_Left; }
            set { SetField(ref m_Left, value, "Left"); }
        }

        public double Top
        {
            get { return m_Top; }
            set { SetField(ref m_Top, value, "Top"); }
        }

        public double Angle
        {
            get { return m_Angle; }
            set { SetField(ref m_Angle, value, "Angle"); }
        }

        public double RotateX
        {
            get { return m_RotateX; }
            set { SetField(ref m_RotateX, value, "RotateX"); }
        }

        public double RotateY
        {
            get { return m_RotateY; }
            set { SetField(ref m_RotateY, value, "RotateY"); }
        }

        public double LineStartX
        {
            get { return m_LineStartX; }
            set { SetField(ref m_LineStartX, value, "LineStartX"); }
        }

        public double LineStartY
        {
            get { return m_LineStartY; }
            set { SetField(ref m_LineStartY, value, "LineStartY"); }
        }

        public double LineEndX
        {
            get { return m_LineEndX; }
            set { SetField(ref m_LineEndX, value, "LineEndX"); }
        }

        public double LineEndY
        {
            get { return m_LineEndY; }
            set { SetField(ref m_LineEndY, value, "LineEndY"); }
        }

        /// <summary>
        /// Removes the dragged line: both of its ends go to the origin, so it has no length.
        /// </summary>
        public void ClearPointer()
        {
            LineStartX = 0;
            LineStartY = 0;
            LineEndX = 0;
            LineEndY = 0;
        }

        /// <summary>
        /// Handler for the PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void SetField(ref double field, double value, string propertyName)
        {
            if (field != value)
            {
                field = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
    }
}
