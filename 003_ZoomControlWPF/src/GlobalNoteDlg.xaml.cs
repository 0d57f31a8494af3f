/*
 * A modal dialog for editing a note's text. On load it puts keyboard focus in the text box with
 * the caret after any existing text. OK and Cancel each set DialogResult and close, so the caller
 * learns which button was pressed. Help reads the help file path from the settings XML and opens
 * one fixed topic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZoomControlWPF.Utilities;
using CDRDATADBLib;

namespace ZoomControlWPF
{
    /// <summary>
    /// Interaction logic for global note dialog box
    /// cit defect231
    /// </summary>
    public partial class GlobalNoteDlg : Window
    {
        public GlobalNoteDlg()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            FocusHelper.Focus(textBoxGlobalNotes);
            // Putting the caret at Text.Length means typing adds to the end of an existing note
            // instead of its start.
            textBoxGlobalNotes.CaretIndex = textBoxGlobalNotes.Text.Length;

        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult becomes the value ShowDialog returns, and WPF only allows setting it on
            // a window opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// This opens the applications help file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {

            string CDRHelpFile = string.Empty;
            // Any failure while loading settings or showing help is swallowed, so the button then
            // does nothing.
            try
            {
                string strxmlFile = CDRXMLFile.GetCDRSettingsFilePath();
                CDRXMLFile oCXMLFile = new CDRXMLFile();
                if (oCXMLFile.LoadXMLSettings(strxmlFile))
                {
                    CDRHelpFile = oCXMLFile.GetSetting(@"Software\Melretra Technologies, Inc.\CDR\Help", "CDRHelp");
                    // Help opens only when the setting exists; otherwise the click is silently
                    // ignored.
                    if (CDRHelpFile != null)
                    {
                        int HelpContextID = 139370;
                        System.Windows.Forms.Help.ShowHelp(null, CDRHelpFile, System.Windows.Forms.HelpNavigator.TopicId, HelpContextID.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
