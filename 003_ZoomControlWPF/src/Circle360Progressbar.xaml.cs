/*
 * Lays out nine ellipses on a circle when loaded and turns them in 36-degree steps on a dispatcher
 * timer. The timer runs while the control is visible and stops when it is unloaded. StartAnimation
 * attaches the tick handler and StopAnimation detaches it, so the two calls are expected to
 * alternate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ZoomControlWPF
{
	/// <summary>
	/// Interaction logic for CircularProgressBar.xaml
	/// </summary>
	public partial class CircularProgressBar : UserControl
	{
        private readonly System.Windows.Threading.DispatcherTimer _animationTimer;
		public CircularProgressBar()
		{
			InitializeComponent();

            // ContextIdle priority lets ticks run only after more urgent dispatcher work. At 75 ms
            // per tick, one full turn takes 750 ms.
            _animationTimer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.ContextIdle, Dispatcher);
            _animationTimer.Interval = new TimeSpan(0, 0, 0, 0, 75);
		}
		#region Start/Stop Animation
		private void StartAnimation()
		{
			_animationTimer.Tick += OnAnimationTick;
			_animationTimer.Start();
		}
		private void StopAnimation()
		{
			_animationTimer.Stop();
			_animationTimer.Tick -= OnAnimationTick;
		}
		#endregion
		#region OnTick+OnLoaded
		private void OnAnimationTick(object sender, EventArgs e)
		{
            // Ten ticks of 36 degrees make a full turn, and the modulo keeps the angle between 0
            // and 324.
            SpinnerRotate.Angle = (SpinnerRotate.Angle + 36) % 360;
		}
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// An offset of π puts C0 at the top: sin π = 0 and cos π = −1 give Left 50 and Top 0
			// on a circle of radius 50 around 50,50. The step splits the circle into ten slots,
			// and only nine are filled, which leaves one gap.
			const double Offset = (2 * Math.PI) / 2.0;
            const double Step = (2 * Math.PI) / 10.0;

            SetPosition(C0, Offset, 0, Step);
            SetPosition(C1, Offset, 1, Step);
            SetPosition(C2, Offset, 2, Step);
            SetPosition(C3, Offset, 3, Step);
            SetPosition(C4, Offset, 4, Step);
            SetPosition(C5, Offset, 5, Step);
            SetPosition(C6, Offset, 6, Step);
            SetPosition(C7, Offset, 7, Step);
            SetPosition(C8, Offset, 8, Step);
		}
		void SetPosition(System.Windows.Shapes.Ellipse ellipse, double offset, double posOffSet, double step)
		{
			ellipse.SetValue(Canvas.LeftProperty, 50 + Math.Sin(offset + (posOffSet * step)) * 50);
			ellipse.SetValue(Canvas.TopProperty, 50 + Math.Cos(offset + (posOffSet * step)) * 50);
		}
		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			StopAnimation();
		}

		private void OnVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var isvisible = (bool)e.NewValue;

			if (isvisible)
				StartAnimation();
			else
				StopAnimation();
		}
		#endregion
	}
}
