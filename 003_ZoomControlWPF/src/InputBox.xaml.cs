using System.Globalization;
using System.Windows;
using ZoomControlWPF.Utilities;

namespace ZoomControlWPF
{
    /// <summary>
    /// Asks for one number. ShowDialog returns true only after OK with a number in the box, which
    /// ResultDouble then holds.
    /// </summary>
    public partial class InputBox : Window
    {
        public InputBox(string title, string prompt, double defaultValue)
        {
            InitializeComponent();

            Title = title;
            textBlockPrompt.Text = prompt;
            textBoxValue.Text = defaultValue.ToString(CultureInfo.CurrentCulture);
        }

        public double ResultDouble { get; private set; }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FocusHelper.Focus(textBoxValue);
            textBoxValue.SelectAll();
        }

        /// <summary>
        /// Text that is not a number keeps the dialog open with the text selected for retyping.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            double value;
            if (double.TryParse(textBoxValue.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
            {
                ResultDouble = value;
                DialogResult = true;
            }
            else
            {
                textBoxValue.SelectAll();
                textBoxValue.Focus();
            }
        }
    }
}
