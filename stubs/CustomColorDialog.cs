// Stands in for the outside colour picker CustomColorPicker.CustomColorDialog: a small window
// with red, green and blue sliders, a preview of the colour, and OK and Cancel.
namespace CustomColorPicker
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class CustomColorDialog : Window
    {
        private readonly Slider[] sliders = new Slider[3];
        private readonly Border preview = new Border { Height = 40, Margin = new Thickness(4), Background = Brushes.Black };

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
                sliders[i] = new Slider { Maximum = 255, IsSnapToTickEnabled = true, TickFrequency = 1, Margin = new Thickness(4, 0, 4, 4) };
                sliders[i].ValueChanged += (s, e) => preview.Background = new SolidColorBrush(SelectedColor);
                panel.Children.Add(new TextBlock { Text = names[i], Margin = new Thickness(4, 4, 4, 0) });
                panel.Children.Add(sliders[i]);
            }
            panel.Children.Add(preview);

            Button ok = new Button { Content = "OK", IsDefault = true, Width = 70, Margin = new Thickness(4) };
            ok.Click += (s, e) => DialogResult = true;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(ok);
            buttons.Children.Add(new Button { Content = "Cancel", IsCancel = true, Width = 70, Margin = new Thickness(4) });
            panel.Children.Add(buttons);
            Content = panel;
        }

        public Color SelectedColor
        {
            get => Color.FromRgb((byte)sliders[0].Value, (byte)sliders[1].Value, (byte)sliders[2].Value);
            set
            {
                sliders[0].Value = value.R;
                sliders[1].Value = value.G;
                sliders[2].Value = value.B;
            }
        }
    }
}
