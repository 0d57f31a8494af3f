using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace ZoomControlWPF.Measurement
{
    /// <summary>
    /// Holds the measured lines and the angles between consecutive ones; any change to the Lines
    /// collection rebuilds the total and all angles.
    /// </summary>
    public class MeasurementData : INotifyPropertyChanged
    {
        #region Constructors & Initialization

        public MeasurementData()
        {
            // Only the Lines collection is observed; changing a single line's points or
            // calibration does not update TotalDistance or Angles.
            m_Lines = new ObservableCollection<MeasurementLine>();
            m_Angles = new ObservableCollection<MeasurementAngle>();

            // Register for the CollectionChanged notification.
            m_Lines.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChangedHandler);
        }

        /// <summary>
        /// This removes a new delegate instance, which still matches the handler because delegate
        /// equality compares target and method.
        /// </summary>
        ~MeasurementData()
        {
            if (m_Lines != null)
            {
                // De-register the CollectionChanged notification.
                m_Lines.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnCollectionChangedHandler);
            }
        }

        /// <summary>
        /// Handler for the CollectionChanged event of the lines.
        /// </summary>
        private void OnCollectionChangedHandler (object sender, NotifyCollectionChangedEventArgs e)
        {
            // recompute the total distance and angles.
            RecomputeTotalDistance();
            RecomputeAngles();
        }
        #endregion

        #region Public Accessors

        public ObservableCollection<MeasurementLine> Lines
        {
            get { return m_Lines; }
            // A replaced collection is subscribed in place of the old one, so its changes
            // recompute totals and angles.
            set
            {
                m_Lines.CollectionChanged -= new NotifyCollectionChangedEventHandler(OnCollectionChangedHandler);
                m_Lines = value;
                m_Lines.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCollectionChangedHandler);
            }
        }

        public ObservableCollection<MeasurementAngle> Angles
        {
            get { return m_Angles; }
            set { m_Angles = value; }
        }

        public double TotalDistance
        {
            get { return m_TotalDistance; }
            set
            {
                if (m_TotalDistance != value)
                {
                    m_TotalDistance = value;
                    OnPropertyChanged ("TotalDistance");
                }
            }
        }

        /// <summary>
        /// Set the calibrated MM/Pixel value for all frame.
        /// </summary>
        public double NewCalibratedMMPerPixel
        {
            set
            {
                // Go through all measurement lines and set the new calibrated value.
                foreach (MeasurementLine measureLine in m_Lines)
                {
                    measureLine.CalibratedMMPerPixel = value;
                }
                // Each line's Distance changed, so the total follows.
                RecomputeTotalDistance();
            }
        }

        public bool NewIsCalibrated
        {
            set
            {
                foreach (MeasurementLine measureLine in m_Lines)
                {
                    measureLine.IsCalibrated = value;
                }
            }
        }
        #endregion

        #region Public Methods

        public void Clear()
        {
            // Clearing Lines raises CollectionChanged, which already recomputes the total and
            // angles; the assignment below sets the same value again.
            Angles.Clear();
            Lines.Clear();

            // Recompute the measured distance to 0.0.
           TotalDistance = RecomputeTotalDistance();
        }

        /// <summary>
        /// Recomputed the total distance for each measurement contained within our collection of lines.
        /// </summary>
        public double RecomputeTotalDistance()
        {
            double total = 0.0;
            // Go through all measurement lines and sum up the distances.
            foreach (MeasurementLine measureLine in m_Lines)
            {
                total += measureLine.Distance;
            }

            // Set the new total in mm.
            TotalDistance = total;

            return TotalDistance;
        }

        /// <summary>
        /// Angles are rebuilt from scratch so their order always matches consecutive line pairs;
        /// Example: 3 lines give 2 angles.
        /// </summary>
        public void RecomputeAngles()
        {
            Angles.Clear();

            // create an angle for every two figures in the collection of lines.
            if (Lines.Count > 1)
            {
                for (int index = 1; index < Lines.Count; index++)
                {
                    Angles.Add (new MeasurementAngle (Lines [index - 1], Lines [index]));
                }
            }
        }

        #endregion

        #region PropertyChanged Notification Handler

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

        private ObservableCollection<MeasurementLine> m_Lines;      // the lines between each point measured.
        private ObservableCollection<MeasurementAngle> m_Angles;    // the angles created by drawing lines between the points.

        private double m_TotalDistance;

        #endregion
    }
}
