/*
 * Lists all notes of an image, read-only. The caller fills the list box through LoadNotesList, and
 * Window_Loaded adds nothing of its own. The list holds the image's global comment first, if it
 * has one, followed by each note item numbered by its position. OK closes with DialogResult true.
 * Help works like the note dialog's help but opens a different topic.
 */
using System;
using System.Windows;
using CDRDATADBLib;
using ZoomControlWPF.Utilities;

namespace ZoomControlWPF
{
    /// <summary>
    /// Interaction logic for ListAllNotesDlg.xaml
    /// </summary>
    public partial class ListAllNotesDlg : Window
    {

        public ListAllNotesDlg()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// This opens the applications help file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            string CDRHelpFile = string.Empty;
            try
            {
                string strxmlFile = CDRXMLFile.GetCDRSettingsFilePath();
                CDRXMLFile oCXMLFile = new CDRXMLFile();
                if (oCXMLFile.LoadXMLSettings(strxmlFile))
                {
                    CDRHelpFile = oCXMLFile.GetSetting(@"Software\Melretra Technologies, Inc.\CDR\Help", "CDRHelp");
                    if (CDRHelpFile != null)
                    {
                        int HelpContextID = 139371;
                        System.Windows.Forms.Help.ShowHelp(null, CDRHelpFile, System.Windows.Forms.HelpNavigator.TopicId, HelpContextID.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Load list of all notes
        /// PR:9539
        /// </summary>
        /// <param name="CDRImage"></param>
        public void LoadNotesList(ICDRImage CDRImage)
        {
            // Clearing first makes each call replace the list rather than append, and a null image
            // leaves the list empty.
            listBoxListAllNotes.Items.Clear();
            if (CDRImage == null)
                return;
            // The global note is added only for a non-empty comment, prefixed with the global-note
            // label from resources.
            if (CDRImage.Comments != string.Empty)
            {
                //global note
                string szItem = Properties.Resources.STR_GLOBAL_NOTE + " " + CDRImage.Comments;
                listBoxListAllNotes.Items.Add(szItem);
            }
            // Get a ICDRNoteList Object from CDRImage
            ICDRNoteList pNoteList = CDRImage.GetNoteList();
            if (pNoteList == null)
                return;

            int nCount = 0;
            nCount = pNoteList.Count;
            try
            {
                if (nCount > 0)
                {
                    // The note list is read from index 1 through Count inclusive, so i is both the
                    // index and the shown number; the third item appears as the note label, then "
                    // 3:" and its text.
                    for (int i = 1; i <= nCount; i++)
                    {
                        ICDRNoteItem pNoteItem = null;
                        pNoteItem = pNoteList[i];
                        // Null items are skipped but keep their index, so the shown numbers can
                        // have gaps.
                        if (pNoteItem != null)
                        {
                            string szNoteText = pNoteItem.NoteText;
                            string szNote1 = Properties.Resources.STR_NOTE + " " + i.ToString() + ":";
                            string szItem = string.Format("{0} {1}", szNote1, szNoteText);
                            listBoxListAllNotes.Items.Add(szItem);
                        }
                    }// for
                }// if  
            }// try
            catch
            {
                // The exception is rethrown unchanged to the caller, and items added before the
                // failure stay in the list box.
                throw;
            }
        }

    }
}
