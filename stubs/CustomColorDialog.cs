// Stands in for the outside colour picker CustomColorPicker.CustomColorDialog: a small window
// with red, green and blue sliders, a preview of the colour, and OK and Cancel.
namespace CustomColorPicker
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// A fixed-size tool window with three snapping 0 to 255 sliders for red, green and blue; each
    /// slider change repaints the preview from SelectedColor, setting SelectedColor moves the
    /// sliders, and OK gives a true dialog result while Cancel closes with false.
    /// </summary>
    public class CustomColorDialog : Window
    {
        private readonly Slider[] m_Sliders = new Slider[3];
        private readonly Border m_Preview = new Border
        {
            Height = 40,
            Margin = new Thickness(4),
            Background = Brushes.Black
        };

        public CustomColorDialog()
        {
            Title = "Color";
            Width = 260;
            Height = 270;
            WindowStyle = WindowStyle.ToolWindow;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;

            StackPanel panel = new StackPanel { Margin = new Thickness(6) };
            string[] names = { "Red", "Green", "Blue" };
            for (int i = 0; i < 3; i++)
            {
                m_Sliders[i] = new Slider
                {
                    Maximum = 255,
                    IsSnapToTickEnabled = true,
                    TickFrequency = 1,
                    Margin = new Thickness(4, 0, 4, 4)
                };
                m_Sliders[i].ValueChanged += Slider_ValueChanged;
                panel.Children.Add(new TextBlock { Text = names[i], Margin = new Thickness(4, 4, 4, 0) });
                panel.Children.Add(m_Sliders[i]);
            }
            panel.Children.Add(m_Preview);

            Button buttonOK = new Button
            {
                Content = "OK",
                IsDefault = true,
                Width = 70,
                Margin = new Thickness(4)
            };
            buttonOK.Click += buttonOK_Click;
            StackPanel buttons = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right
            };
            buttons.Children.Add(buttonOK);
            buttons.Children.Add(new Button
            {
                Content = "Cancel",
                IsCancel = true,
                Width = 70,
                Margin = new Thickness(4)
            });
            panel.Children.Add(buttons);
            Content = panel;
        }

        public Color SelectedColor
        {
            get
            {
                return Color.FromRgb((byte)m_Sliders[0].Value, (byte)m_Sliders[1].Value,
                    (byte)m_Sliders[2].Value);
            }
            set
            {
                m_Sliders[0].Value = value.R;
                m_Sliders[1].Value = value.G;
                m_Sliders[2].Value = value.B;
            }
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            m_Preview.Background = new SolidColorBrush(SelectedColor);
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
