/*
 * Shows an exposure value as a needle position, plus a greyed look, both driven by storyboards in
 * the control's resources. Value is a double dependency property that defaults to 0.
 * AnimateSwipeToValue retargets the swipe storyboard to the converted needle angle and writes
 * Value only after the swipe completes. ShowEnabled runs or stops the disabled-look storyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZoomControlWPF.ExposureMeter
{
    /// <summary>
    /// Interaction logic for ExposureMeter.xaml
    /// </summary>
    public partial class ExposureMeterCtrl : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
           DependencyProperty.Register(
               "Value", typeof(double), typeof(ExposureMeterCtrl), new PropertyMetadata(0.0, new PropertyChangedCallback(ValueChanged)));
        public ExposureMeterCtrl()
        {
            InitializeComponent();
        }

        public void AnimateSwipeToValue(double targetValue)
        {
            Storyboard sb = (Storyboard)this.FindResource("_swipe");
            if (sb != null)
            {
                // Only the first key frame of the shared storyboard is retargeted. Its value is the
                // needle angle of the exposure value, reached after a 0.5 s ease-out.
                if (sb.Children[0] is DoubleAnimationUsingKeyFrames ani)
                {
                    ani.KeyFrames[0].Value = (double)new ExposureValueToNeedleAngle().Convert(targetValue, typeof(double), null, null);
                    // The handler is declared before it is assigned so the lambda can remove
                    // itself from Completed. Without that, it would stay attached and fire again
                    // on later swipes of the same shared storyboard.
                    EventHandler handler = null;
                    handler = (o, e) =>
                    {
                        // While the swipe plays, Value still holds the old number and changes only
                        // at the end.
                        Value = targetValue;
                        if (handler != null)
                        {
                            sb.Completed -= handler;
                        }
                    };
                    sb.Completed += handler;
                    sb.Begin();
                }
            }
        }
        public void ShowEnabled(bool bEnabled)
        {
            Storyboard storyGrey = (Storyboard)this.FindResource("storyShowDisabled");
            if (storyGrey != null)
            {
                // Stopping the storyboard removes its animated values, which brings back the
                // normal look.
                if (!bEnabled)
                    storyGrey.Begin();
                else
                    storyGrey.Stop();
            }
        }
        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }
        //when needle apply a new position:
        private static void ValueChanged(DependencyObject instance, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
