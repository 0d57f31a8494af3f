using System;
using System.Windows;
using System.ComponentModel;

namespace ZoomControlWPF.Measurement
{
    /// <summary>
    /// One measured segment on the image; the vector, distance and angle are derived and kept
    /// current from the two points and the calibration.
    /// </summary>
    public class MeasurementLine : INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Points are set before calibration, so the distance is first computed with the zero
        /// calibration and then recomputed when CalibratedMMPerPixel is assigned.
        /// </summary>
        private MeasurementLine ( Point ptStart, Point ptEnd, double calMMPerPixel, bool isCalibrated )
        {
            StartPoint = ptStart;
            EndPoint = ptEnd;
            // A zero or negative pixel size means the size is unknown; the line then measures in
            // pixels by using a factor of 1.0.
            IsPixelSizeKnown = (calMMPerPixel > 0.0);
            // Example: a 100 pixel line with 0.1 mm per pixel gives 10 mm; with an unknown size it
            // gives 100.
            CalibratedMMPerPixel = (IsPixelSizeKnown) ? calMMPerPixel : 1.0;
            IsCalibrated = isCalibrated;
        }

        #endregion

        #region Public Creator

        public static MeasurementLine CreateMeasurementLine ( Point ptStart, Point ptEnd, double calMMPerPixel, bool isCalibrated )
        {
            return new MeasurementLine ( ptStart, ptEnd, calMMPerPixel, isCalibrated );
        }

        #endregion

        #region Public Properties

        public Point StartPoint
        {
            get { return m_StartPoint; }
            set
            {
                // Setting the same point again raises no notification and leaves the derived
                // values untouched.
                if (m_StartPoint != value)
                {
                    m_StartPoint = value;

                    // When the start point is moved, recompute the measurement vector.
                    MeasureVector = new Vector(EndPoint.X, EndPoint.Y) - new Vector(StartPoint.X, StartPoint.Y);

                    OnPropertyChanged("StartPoint");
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
                    m_EndPoint = value;

                    // When the end point is moved, recompute the measurement vector.
                    MeasureVector = new Vector(EndPoint.X, EndPoint.Y) - new Vector(StartPoint.X, StartPoint.Y);

                    OnPropertyChanged("EndPoint");
                }
            }
        }


        /// <summary>
        /// Setting this directly also recomputes Distance and Angle, but the two points are not
        /// updated to match.
        /// </summary>
        public Vector MeasureVector
        {
            get { return m_MeasureVector; }
            set
            {
                if (m_MeasureVector != value)
                {
                    m_MeasureVector = value;

                    // When the measurement vector changes, recompute the distance and angle.
                    Distance = ComputeDistance();
                    Angle = ComputeAngle();

                    OnPropertyChanged ("MeasureVector");
                }
            }
        }

        /// <summary>
        /// Changing the calibration updates Distance only; Angle does not depend on scale.
        /// </summary>
        public double CalibratedMMPerPixel
        {
            get { return m_calibratedMMPerPixel; }
            set
            {
                if (m_calibratedMMPerPixel != value)
                {
                    m_calibratedMMPerPixel = value;

                    // Recompute the distance, since the calibration value changed.
                    Distance = ComputeDistance();

                    OnPropertyChanged ("CalibratedMMPerPixel");
                }
            }
        }

        public bool IsCalibrated
        {
            get { return m_IsCalibrated; }
            set
            {
                if (m_IsCalibrated != value)
                {
                    m_IsCalibrated = value;
                    OnPropertyChanged ("IsCalibrated");
                }
            }
        }

        public bool IsPixelSizeKnown
        {
            get { return m_IsPixelSizeKnown; }
            set
            {
                if (m_IsPixelSizeKnown != value)
                {
                    m_IsPixelSizeKnown = value;
                    OnPropertyChanged("IsPixelSizeKnown");
                }
            }
        }

        /// <summary>
        /// The distance of the measurement line in mm.
        /// </summary>
        public double Distance
        {
            get { return m_Distance; }
            set
            {
                if (m_Distance != value)
                {
                    m_Distance = value;
                    OnPropertyChanged ("Distance");
                }
            }
        }


        /// <summary>
        /// The angle of the measurement line in degrees, in the range [-180, 180]. Zero degrees being to the right, and angles
        /// increasing in the clockwise direction.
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

        /// <summary>
        /// Compute the distance from the measurement vector in mm.
        /// </summary>
        private double ComputeDistance()
        {
            // Example: vector (30, 40) has length 50; at 0.2 mm per pixel this gives 10 mm.
            double distMM = MeasureVector.Length * CalibratedMMPerPixel;

            return distMM;
        }

        /// <summary>
        /// Compute the angle from the measurement vector in degrees, in the range [-180, 180].
        /// </summary>
        private double ComputeAngle()
        {
            const double RAD_TO_DEGREES = 180.0 / Math.PI;

            // Atan2 with screen Y pointing down makes positive angles clockwise; example: vector
            // (0, 10) gives 90, vector (-10, 0) gives 180.
            double angle = RAD_TO_DEGREES * Math.Atan2(MeasureVector.Y, MeasureVector.X);

            return angle;
        }

        #endregion

        #region PropertyChanged Event Handler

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

        #region Private Data Members

        private Point      m_StartPoint;                // the starting points of the measurement line.
        private Point      m_EndPoint;                  // the end point of the measurement line.
        private Vector     m_MeasureVector;             // the vector created by subtracted the two points of the measurement line.

        private double     m_calibratedMMPerPixel;      // the calibrated mm per pixel for the frame to use when calculating the final distance.
        private bool       m_IsCalibrated;              // is this measurement taken at full resolution?
        private bool       m_IsPixelSizeKnown;          // do we know the pixel size so we can compute measurements?

        private double     m_Distance;                  // the distance of the measurement line in mm.
        private double     m_Angle;                     // the [-180, 180] angle of measurement in degrees.

        #endregion
    }
}
