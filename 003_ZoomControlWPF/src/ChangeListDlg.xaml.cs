/*
 * Shows the operations recorded in a ZoomControl's processed change list as rows of name, short
 * date and short time, and turns Undo, Redo and row selection into events for the owner to act on;
 * the window itself never edits a change list. While loaded it listens to the control's
 * ChangeListChanged event, and each notification rebuilds the rows through LoadChangeList and
 * resets the stored selection. Selecting a row stores its index in m_iPosition, which the Undo
 * handler reads to choose between undoing back to that row and undoing everything, then clears.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using CDRDATADBLib;
using System.Globalization;

namespace ZoomControlWPF
{
    public partial class ChangeListDlg : Window
    {
        /// <summary>
        /// Handler for the selection changed event
        /// </summary>
        public delegate void ChangeListSelectionChangedHandler(object sender, int newPosition);

        /// <summary>
        /// Fires when the undo button is clicked and the items are all undone.
        /// </summary>
        public event EventHandler UndoEnhancementChanged;

        /// <summary>
        /// Fires when the redo button is clicked.
        /// </summary>
        public event EventHandler RedoEnhancementChanged;

        /// <summary>
        /// Fires when the selection of the change list changes.
        /// </summary>
        public event ChangeListSelectionChangedHandler ChangeListSelectionChanged;

        #region Members

        /// <summary>
        /// May be null; the load and unload handlers check it, so the dialog then only shows what
        /// LoadChangeList is given directly.
        /// </summary>
        ZoomControl m_ZoomControl;

        // Position of current selected item.
        private int m_iPosition = -1; // no selection

        #endregion

        /// <summary>
        /// Default constructor.  Pass in the ZoomControl with which to interact
        /// </summary>
        public ChangeListDlg(ZoomControl zoomControl)
        {
            InitializeComponent();

            m_ZoomControl = zoomControl;

        }

        /// <summary>
        /// Subscribing on load and unsubscribing on unload pair up, so an unloaded dialog no longer
        /// receives list updates and the control's event no longer holds a reference to it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (null != m_ZoomControl)
            {
                m_ZoomControl.ChangeListChanged += zoomControl_ChangeListChanged;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (null != m_ZoomControl)
            {
                m_ZoomControl.ChangeListChanged -= zoomControl_ChangeListChanged;
            }
        }

        private void zoomControl_ChangeListChanged(object sender, ICDRChangeList processedChangeList, ICDRChangeList undoChangeList)
        {
            LoadChangeList(processedChangeList, undoChangeList);
        }

        private void buttonUndo_Click(object sender, RoutedEventArgs e)
        {
            // With a row selected, the handler reports the row index plus one, matching the
            // 1-based numbering used when rows were read in LoadChangeList; selecting the third
            // row (index 2) sends 3. Only the selection event is raised in that case, since the -1
            // test below then fails.
            if (m_iPosition >= 0)
            {
                if (null != ChangeListSelectionChanged)
                {
                    ChangeListSelectionChanged(this, m_iPosition + 1);
                }
            }
            if (m_iPosition == -1) // undo all
            {
                if (null != UndoEnhancementChanged)
                {
                    UndoEnhancementChanged(this, new EventArgs());
                }
            }

            // The selection is forgotten after either path, so a second Undo without picking a row
            // again raises UndoEnhancementChanged.
            m_iPosition = -1;
        }

        /// <summary>
        /// Only raises the event; Redo's enabled state is set only in LoadChangeList, so it changes
        /// after the next list load.
        /// </summary>
        private void buttonRedo_Click(object sender, RoutedEventArgs e)
        {
            if (null != RedoEnhancementChanged)
            {
                RedoEnhancementChanged(this, new EventArgs());
            }
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog returns true for Close; no handler in this window sets it to false.
            DialogResult = true;

            Close();
        }

        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            string CDRHelp = string.Empty;
            // Any failure in loading the settings file, reading the help path or opening help is
            // swallowed, so Help then does nothing. Help opens only when the settings file loads
            // and returns a non-null path; the number is passed as a topic id string.
            try
            {

                Utilities.CDRXMLFile cdrXml = new Utilities.CDRXMLFile();
                if (cdrXml.LoadXMLSettings(Utilities.CDRXMLFile.GetCDRSettingsFilePath()))
                {
                    CDRHelp = cdrXml.GetSetting("Software\\Melretra Technologies, Inc.\\CDR\\Help",
                        "CDRHelp");
                    if (CDRHelp != null)
                    {
                        int iContextID = 139372;
                        System.Windows.Forms.Help.ShowHelp(null, CDRHelp, System.Windows.Forms.HelpNavigator.TopicId, iContextID.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Converts an enum into a string
        /// </summary>
        /// <param name="Op"></param>
        /// <param name="strOp"></param>
        private void EnumToString(short Op, ref string strOp)
        {
            // Maps each listed PROCESS_OP value to its resource string; any other opcode,
            // including values outside the enum, gets IDS_UNKNOWN, so strOp is always assigned.
            switch ((PROCESS_OP)Op)
            {
                case PROCESS_OP.POSITIVE_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_POSITIVE_OP;
                    break;

                case PROCESS_OP.SHARPEN_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_SHARPEN_OP;
                    break;

                case PROCESS_OP.SPOT_REMOVE_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_SPOT_REMOVE_OP;
                    break;

                case PROCESS_OP.EQUALIZE_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_EQUALIZE_OP;
                    break;

                case PROCESS_OP.EMBOSS_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_EMBOSS_OP;
                    break;

                case PROCESS_OP.REORIENT_NORMAL_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_REORIENT_NORMAL_OP;
                    break;

                case PROCESS_OP.FLIP_LEFT_RIGHT_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_FLIP_LEFT_RIGHT_OP;
                    break;

                case PROCESS_OP.FLIP_UP_DOWN_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_FLIP_UP_DOWN_OP;
                    break;

                case PROCESS_OP.ROTATE_180_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_ROTATE_180_OP;
                    break;

                case PROCESS_OP.ROTATE_90_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_ROTATE_90_OP;
                    break;

                case PROCESS_OP.ROTATE_270_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_ROTATE_270_OP;
                    break;

                case PROCESS_OP.CONTRAST_BRIGHTNESS_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_CONTRAST_BRIGHTNESS_OP;
                    break;

                case PROCESS_OP.MAX_CONTRAST_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_MAX_CONTRAST_OP;
                    break;

                case PROCESS_OP.CONTRAST_BRIGHTNESS_NORMAL_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_CONTRAST_BRIGHTNESS_NORMAL_OP;
                    break;

                case PROCESS_OP.REVEALER_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_REVEALER_OP;
                    break;

                case PROCESS_OP.COLORIZE_OP:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_COLORIZE_OP;
                    break;

                default:
                    strOp = ZoomControlWPF.Properties.Resources.IDS_UNKNOWN;
                    break;
            }
        }

        #region Loading the change list

        /// <summary>
        /// Loads the specified change list into the window so it can be undone
        /// </summary>
        /// <param name="processedChangeList"></param>
        public void LoadChangeList(ICDRChangeList processedChangeList, ICDRChangeList undoChangeList)
        {
            // Cleared first, so a null processed list leaves an empty list. In that case both
            // buttons keep their previous enabled state. No row is selected afterwards, so the next
            // Undo undoes everything.
            listViewEnhancements.Items.Clear();
            m_iPosition = -1;

            if (null == processedChangeList )
            {
                return;
            }

            int iChangeListCount = 0;
            iChangeListCount = processedChangeList.Count;


            // Undo is enabled only when the processed list has items and Redo only when the undo
            // list has items; a count of zero or less disables the button.
            if (processedChangeList.Count <= 0)
                buttonUndo.IsEnabled = false;
            else
                buttonUndo.IsEnabled = true;

            if (undoChangeList.Count <= 0)
                buttonRedo.IsEnabled = false;
            else
                buttonRedo.IsEnabled = true;

            try
            {
                if (iChangeListCount > 0)
                {
                    // The change list is indexed from 1, so the loop runs from 1 to Count
                    // inclusive; with Count 3 it reads items 1, 2 and 3, and item 1 becomes row 0.
                    // Null items are skipped and add no row.
                    for (int i = 1; i <= iChangeListCount; i++)
                    {
                        ICDRChangeItem pItem = null;
                        pItem = processedChangeList[i];
                        if (null != pItem)
                        {
                            // ChangeOp arrives as a short and is cast to PROCESS_OP inside
                            // EnumToString.
                            short opcode = pItem.ChangeOp;
                            string strOpName = null;

                            // fills strOpName with the name of the op type
                            EnumToString(opcode, ref strOpName);

                            // get the "short date" representation of the enhancement
                            string date = pItem.ChangeDate.ToString("d", new CultureInfo(CultureInfo.CurrentCulture.ToString()));

                            // get the time from the enhancement
                            string time = pItem.ChangeDate.ToString("t", new CultureInfo(CultureInfo.CurrentCulture.ToString()));

                            // insert the OpName, date, and time into the listview
                            var item = new Tuple<string, string, string>(strOpName, date, time);
                            // Each row is a three-string tuple in name, date, time order.
                            listViewEnhancements.Items.Add(item);
                        }
                    }
                }
            }
            catch( Exception excp )
            {
                // Rethrows to the caller, so a failing item read ends the fill with the rows added
                // so far still in the list.
                throw excp;
            }
        }

        #endregion

        private void listViewEnhancements_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skipped while the list is empty. Otherwise a cleared selection makes SelectedItem
            // null, for which IndexOf gives -1, the undo-all state. Tuples compare by value, so
            // with two identical rows IndexOf returns the first one's index.
            if (listViewEnhancements.Items.Count != 0)
            {
                // Store the current position.
                m_iPosition = listViewEnhancements.Items.IndexOf(listViewEnhancements.SelectedItem);
            }
        }
    }
}
