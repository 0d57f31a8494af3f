using System.Windows;
using Xunit;
using ZoomControlWPF.Measurement;

namespace ZoomControlWPF.Tests
{
    public class MeasurementTests
    {
        private static MeasurementLine Line(double startX, double startY, double endX, double endY, double mmPerPixel = 0)
        {
            return MeasurementLine.CreateMeasurementLine(new Point(startX, startY), new Point(endX, endY), mmPerPixel, false);
        }

        [Fact]
        public void LineMeasuresInPixelsUntilCalibratedThenInMillimetres()
        {
            // An image without a known pixel size measures in pixels.
            MeasurementLine line = Line(0, 0, 30, 40);
            Assert.False(line.IsPixelSizeKnown);
            Assert.Equal(50, line.Distance, 9);

            // Calibration as the control does it: the user's 10 mm over the pixel length.
            line.CalibratedMMPerPixel = 10.0 / line.Distance;
            Assert.Equal(10, line.Distance, 9);

            // A known pixel size measures in mm from the start, and moving a point re-measures.
            MeasurementLine known = Line(0, 0, 30, 40, 0.1);
            Assert.Equal(5, known.Distance, 9);
            known.EndPoint = new Point(60, 80);
            Assert.Equal(10, known.Distance, 9);
        }

        [Fact]
        public void LineAngleIsClockwiseFromTheRightWithYDown()
        {
            Assert.Equal(90, Line(0, 0, 0, 10).Angle, 9);
            Assert.Equal(-45, Line(0, 0, 10, -10).Angle, 9);
        }

        [Fact]
        public void AngleBetweenTwoLinesIsTheInteriorAngleAtTheSharedPoint()
        {
            // Right, then back down-left: the path turns by 135 degrees, the lines meet at 45.
            MeasurementAngle angle = new MeasurementAngle(Line(0, 0, 10, 0), Line(10, 0, 0, 10));
            Assert.Equal(45, angle.Angle, 9);
            Assert.Equal(new Point(10, 0), angle.MidPoint);

            Assert.Equal(180, new MeasurementAngle(Line(0, 0, 10, 0), Line(10, 0, 20, 0)).Angle, 9);
        }

        [Fact]
        public void AZeroLengthSideKeepsTheLastAngle()
        {
            MeasurementAngle angle = new MeasurementAngle(Line(0, 0, 10, 0), Line(10, 0, 10, 10));
            Assert.Equal(90, angle.Angle, 9);

            // The second side shrinks to nothing: there is no direction to measure against.
            angle.EndPoint = angle.MidPoint;
            Assert.Equal(90, angle.Angle, 9);
        }

        [Fact]
        public void TotalAndAnglesFollowTheLines()
        {
            MeasurementData data = new MeasurementData();
            data.Lines.Add(Line(0, 0, 30, 40));
            data.Lines.Add(Line(30, 40, 30, 60));
            data.Lines.Add(Line(30, 60, 40, 60));
            Assert.Equal(80, data.TotalDistance, 9);
            Assert.Equal(2, data.Angles.Count);
            Assert.Equal(90, data.Angles[1].Angle, 9);

            data.Lines.RemoveAt(0);
            Assert.Equal(30, data.TotalDistance, 9);
            Assert.Single(data.Angles);

            data.Clear();
            Assert.Equal(0, data.TotalDistance);
            Assert.Empty(data.Angles);
        }

        [Fact]
        public void RecomputedTotalTakesMovedPointsAndANewPixelSize()
        {
            // A measurement starts as a point and is dragged out, as the control does it.
            MeasurementData data = new MeasurementData();
            data.Lines.Add(MeasurementLine.CreateMeasurementLine(new Point(0, 0), new Point(0, 0), 0.1, true));
            data.Lines[0].EndPoint = new Point(30, 40);
            Assert.Equal(5, data.RecomputeTotalDistance(), 9);

            // A new image resets every line to its pixel size, uncalibrated.
            data.NewCalibratedMMPerPixel = 0.2;
            Assert.Equal(10, data.TotalDistance, 9);
            data.NewIsCalibrated = false;
            Assert.Equal(10, data.RecomputeTotalDistance(), 9);
            Assert.False(data.Lines[0].IsCalibrated);
        }
    }
}
