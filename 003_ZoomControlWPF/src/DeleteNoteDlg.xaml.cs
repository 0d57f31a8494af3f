using System;
using System.Windows;
using System.Windows.Controls;

namespace ZoomControlWPF
{
    /// <summary>
    /// Interaction logic for DeleteNoteDlg.xaml
    /// </summary>
    public partial class DeleteNoteDlg : Window
    {
        /// <summary>
        /// Shows the note text read-only. The caller decides from DialogResult, which is true only
        /// after Delete.
        /// </summary>
        public DeleteNoteDlg(string noteText)
        {
            InitializeComponent();

            noteTextBox.Text = noteText;
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been shown with ShowDialog. Cancel,
            // Escape and the title bar close button all yield false.
            DialogResult = true;

            Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;

            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Same help lookup as the change list dialog, but with a different topic ID. Any failure
        /// is ignored.
        /// </summary>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            string CDRHelp = string.Empty;
            try
            {
                Utilities.CDRXMLFile cdrXml = new Utilities.CDRXMLFile();
                if (cdrXml.LoadXMLSettings(Utilities.CDRXMLFile.GetCDRSettingsFilePath()))
                {
                    CDRHelp = cdrXml.GetSetting("Software\\Melretra Technologies, Inc.\\CDR\\Help",
                        "CDRHelp");
                    if (CDRHelp != null)
                    {
                        int iContextID = 139369;
                        System.Windows.Forms.Help.ShowHelp(null, CDRHelp, System.Windows.Forms.HelpNavigator.TopicId, iContextID.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Represents a delete note event. When a user signals
    /// a delete event, these are the arguments that should be passed.
    /// </summary>
    public class DeleteNoteEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor, takes the same info passed in as a member.
        /// </summary>
        /// <param name="noteCoordinate">Coordinate of the note to delete</param>
        /// <param name="noteText">text of the note to delete</param>
        public DeleteNoteEventArgs( System.Windows.Point noteCoordinate, string noteText)
        {
            // Carries the position and text of the note to delete. Both values can be reassigned
            // through the setters.
            NoteCoordinate = noteCoordinate;
            NoteText = noteText;
        }

        private System.Windows.Point m_NoteCoordinate;
        public System.Windows.Point NoteCoordinate
        {
            get { return m_NoteCoordinate; }
            set { m_NoteCoordinate = value; }
        }

        private string m_NoteText;
        public string NoteText
        {
            get { return m_NoteText; }
            set { m_NoteText = value; }
        }
    }
}
