using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZoomControlWPF
{
    /// <summary>
    /// The density profile along a line of the image. AddData places the sample points on the
    /// line (ProfilePoints, image pixel coordinates); LoadPixels reads their grey levels and makes
    /// the graph (GraphPoints, ProfileSize long and ProfileHeight high, in the coordinates of the
    /// ZoomControl's profile canvas, grey 0 at the bottom and 255 at the top).
    /// </summary>
    public class ProfileData : INotifyPropertyChanged
    {
        private const double PROFILE_HEIGHT = 100;

        private PointCollection m_ProfilePoints = new PointCollection();
        private PointCollection m_GraphPoints = new PointCollection();
        private double m_ProfileSize;

        /// <summary>
        /// The sample points in image pixel coordinates, from the line's start to its end.
        /// </summary>
        public PointCollection ProfilePoints
        {
            get { return m_ProfilePoints; }
            private set
            {
                m_ProfilePoints = value;
                OnPropertyChanged("ProfilePoints");
            }
        }

        /// <summary>
        /// The graph of the grey levels for the profile control's polyline.
        /// </summary>
        public PointCollection GraphPoints
        {
            get { return m_GraphPoints; }
            private set
            {
                m_GraphPoints = value;
                OnPropertyChanged("GraphPoints");
            }
        }

        /// <summary>
        /// The graph's length: the line's length on the profile canvas.
        /// </summary>
        public double ProfileSize
        {
            get { return m_ProfileSize; }
            private set
            {
                if (m_ProfileSize != value)
                {
                    m_ProfileSize = value;
                    OnPropertyChanged("ProfileSize");
                }
            }
        }

        /// <summary>
        /// The graph's height on the profile canvas.
        /// </summary>
        public double ProfileHeight
        {
            get { return PROFILE_HEIGHT; }
        }

        /// <summary>
        /// Places sample points every sampleDistance image pixels from start to end, both ends
        /// included, each kept inside an image of imageWidth x imageHeight pixels.
        /// </summary>
        public void AddData(double sampleDistance, Point start, Point end, int imageHeight, int imageWidth)
        {
            Vector line = end - start;
            double length = line.Length;
            Vector direction = length > 0 ? line / length : new Vector();
            int steps = (int)(length / sampleDistance);
            PointCollection points = new PointCollection(steps + 2);
            for (int i = 0; i <= steps; i++)
            {
                points.Add(ClampToImage(start + direction * (i * sampleDistance), imageHeight, imageWidth));
            }
            if (steps * sampleDistance < length)
            {
                points.Add(ClampToImage(end, imageHeight, imageWidth));
            }
            ProfilePoints = points;
        }

        /// <summary>
        /// Reads the grey level at each sample point of the image as the control shows it
        /// (brightness and contrast applied) and makes the graph from them.
        /// </summary>
        public void LoadPixels(Image imageSource, ZoomControl zoomControl)
        {
            GeneralTransform toCanvas = zoomControl.imageGrid.TransformToVisual(zoomControl.canvasProfile);
            PointCollection graph = new PointCollection(m_ProfilePoints.Count);
            Point first = m_ProfilePoints.Count > 0 ? toCanvas.Transform(m_ProfilePoints[0]) : new Point();
            double graphX = 0;
            foreach (Point point in m_ProfilePoints)
            {
                Color color = zoomControl.GetPixelColor(imageSource, point.X, point.Y, true, false);
                double grey = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
                graphX = (toCanvas.Transform(point) - first).Length;
                graph.Add(new Point(graphX, PROFILE_HEIGHT * (1.0 - grey / 255.0)));
            }
            GraphPoints = graph;
            ProfileSize = graphX;
        }

        private static Point ClampToImage(Point point, int imageHeight, int imageWidth)
        {
            return new Point(Math.Min(Math.Max(point.X, 0), imageWidth - 1),
                Math.Min(Math.Max(point.Y, 0), imageHeight - 1));
        }

        /// <summary>
        /// Handler for the PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
