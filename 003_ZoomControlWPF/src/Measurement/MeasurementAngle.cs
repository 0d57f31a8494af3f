using System;
using System.Windows;
using System.ComponentModel;

namespace ZoomControlWPF.Measurement
{
    /// <summary>
    /// Angle at the shared point of two consecutive lines; the points stay NaN and the angle stays
    /// 0 unless the first line ends where the second begins.
    /// </summary>
    public class MeasurementAngle : INotifyPropertyChanged
    {
        #region Constructor and Initialization

        /// <summary>
        /// The Constructor.
        /// </summary>
        /// <param name="line1">the first measurement line between the points.</param>
        /// <param name="line2">the second measurement line between the points.</param>
        public MeasurementAngle(MeasurementLine line1, MeasurementLine line2)
        {
            InitializePoints();

            // If the shared point of both lines matches, then create the lines.
            if (line1.EndPoint == line2.StartPoint)
            {
                m_StartPoint = line1.StartPoint;
                m_MidPoint = line1.EndPoint;
                m_EndPoint = line2.EndPoint;

                // compute the angle.
                Angle = ComputeAngle();
            }
        }

        /// <summary>
        /// Initialize all the points to the empty point.
        /// </summary>
        private void InitializePoints()
        {
            // NaN marks a point as unset so ComputeAngle can tell that it has nothing to measure.
            m_StartPoint = new Point (Double.NaN, Double.NaN);
            m_MidPoint = new Point (Double.NaN, Double.NaN);
            m_EndPoint = new Point (Double.NaN, Double.NaN);
        }
        #endregion

        #region Public Accessors

        public Point StartPoint
        {
            get { return m_StartPoint; }
            set
            {
                if (m_StartPoint != value)
                {
                    // Update the start point and angle in case the line has moved.
                    m_StartPoint = value;
                    // Each point setter recomputes the angle, so moving several points raises
                    // several Angle notifications.
                    Angle = ComputeAngle();

                    OnPropertyChanged ("StartPoint");
                }
            }
        }


        public Point MidPoint
        {
            get { return m_MidPoint; }
            set
            {
                if (m_MidPoint != value)
                {
                    // Update the center point and angle in case the line has moved.
                    m_MidPoint = value;
                    Angle = ComputeAngle();

                    OnPropertyChanged ("MidPoint");
                }
            }
        }


        public Point EndPoint
        {
            get { return m_EndPoint; }
            set
            {
                if (m_EndPoint != value)
                {
                    // Update the end point and angle in case the line has moved.
                    m_EndPoint = value;
                    Angle = ComputeAngle();

                    OnPropertyChanged ("EndPoint");
                }
            }
        }


        /// <summary>
        /// The angle between the two measurement lines at their shared point, in degrees in the range [0, 180].
        /// </summary>
        public double Angle
        {
            get { return m_Angle; }
            set
            {
                if (m_Angle != value)
                {
                    m_Angle = value;
                    OnPropertyChanged ("Angle");
                }
            }
        }

        #endregion

        #region Private Methods

        private double ComputeAngle()
        {
            // While any point is unset, the previous angle is kept.
            double angle = Angle;       // if we fail to find these vectors, return the old angle.
            if (Double.IsNaN(m_StartPoint.X) || Double.IsNaN(m_StartPoint.Y) ||
                Double.IsNaN (m_MidPoint.X) || Double.IsNaN (m_MidPoint.Y) ||
                Double.IsNaN (m_EndPoint.X) || Double.IsNaN (m_EndPoint.Y) )
                return angle;

            Vector v1 = new Vector (m_MidPoint.X, m_MidPoint.Y) - new Vector (m_StartPoint.X, m_StartPoint.Y);
            Vector v2 = new Vector (m_EndPoint.X, m_EndPoint.Y) - new Vector (m_MidPoint.X, m_MidPoint.Y);

            // A zero-length segment normalizes to NaN components, which makes dot NaN and keeps
            // the old angle.
            v1.Normalize();
            v2.Normalize();

            // the dot product of the two unit vectors is the cosine of the angle between them.
            double dot = v1.X * v2.X + v1.Y * v2.Y;
            if (!Double.IsNaN (dot))
            {
                // Acos gives the turn between the two directions in [0, 180]; 360 minus it is at
                // least 180, so subtracting 180 leaves 180 minus the turn, the interior angle.
                // Example: a straight continuation has turn 0 and gives 180; a right-angle corner
                // gives 90; going straight back has turn 180 and gives 0.
                angle = 360.0 - (180.0 / Math.PI) * Math.Acos (dot);    // cos (angle) is the dot product between the two vectors.
                if (angle >= 180.0)
                    angle -= 180.0;
            }

            return angle;
        }

        #endregion

        #region Notification Changed Event Handler

        /// <summary>
        /// Handler for the PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Compute a new PropertyChangedEventArgs for the PropertyChanged event,
        /// and invoke it when a property changes.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Data Members

        private Point      m_StartPoint;                // the starting points of the two measurement lines.
        private Point      m_MidPoint;                  // the shared points of the two measurement lines;
        private Point      m_EndPoint;                  // the end point of the measurement line.

        private double     m_Angle;                     // the angle between the two lines at the shared point.

        #endregion
    }
}
