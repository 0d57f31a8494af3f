using System.Windows;
using System.Windows.Controls;
using ZoomControlWPF.Utilities;

namespace ZoomControlWPF
{
    /// <summary>
    /// Asks for the text of a new or edited flagged note. The caller reads noteTextBox when
    /// ShowDialog returns true, which only OK gives.
    /// </summary>
    public partial class AddNoteDlg : Window
    {
        /// <param name="noteText">The text to edit, or null for a new note</param>
        /// <param name="title">The window title, or null for the one that adds a note</param>
        public AddNoteDlg(string noteText, string title)
        {
            InitializeComponent();

            if (title != null)
            {
                Title = title;
            }
            noteTextBox.Text = noteText ?? string.Empty;
        }

        /// <summary>
        /// The caret goes to the end so typing adds to the text already in the box.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FocusHelper.Focus(noteTextBox);
            noteTextBox.CaretIndex = noteTextBox.Text.Length;
        }

        /// <summary>
        /// Adds the shortcut's word to the end of the note, after a space when the note has text.
        /// </summary>
        private void buttonShortcut_Click(object sender, RoutedEventArgs e)
        {
            string word = (string)((Button)sender).Content;
            noteTextBox.Text = noteTextBox.Text.Length == 0 ? word : noteTextBox.Text + " " + word;
            noteTextBox.CaretIndex = noteTextBox.Text.Length;
            noteTextBox.Focus();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
