namespace ZoomControlWPF
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.Resources;
    using System.Reflection;
    using System.Xml;
    using System.Xml.XPath;
    using System.Runtime.InteropServices;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using System.Windows.Controls;
    using CDRDATADBLib;
    using CDRImageProcessLib;
    using stdole;
    using ZoomControlWPF.BeltavikUsers;
    using Cursor = System.Windows.Input.Cursor;
    using MouseEventHandler = System.Windows.Input.MouseEventHandler;
    using MessageBoxButtons = System.Windows.MessageBoxButton;
    using MessageBoxIcon = System.Windows.MessageBoxImage;
    using System.Threading;
    using System.Windows.Interop;

    /// <summary>
    /// Interaction logic for ZoomControl.xaml
    /// </summary>
    public partial class ZoomControl : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Moves the item at pos, counted from 1 with -1 for the last, to the end of the undo list.
        /// Its position is pushed onto m_UndoPosition so RedoChangeItem can put it back there.
        /// </summary>
        public bool UndoChangeItem(int pos)
        {
            var bRet = false;

            if (m_pProcessedChangeList != null && m_pUndoChangeList != null)
            {
                int nSize = 0;
                nSize = m_pProcessedChangeList.Count;
                if (nSize > 0)
                {
                    if (pos == -1)
                    {
                        // Positions run from 1 to Count, so Count is the last item.
                        pos = nSize;
                    }
                    ICDRChangeItem pItem = m_pProcessedChangeList[pos];
                    if (pItem != null)
                    {
                        m_pUndoChangeList.Add(pItem);
                        m_pProcessedChangeList.Remove(pos);

                        m_UndoPosition.Add(pos);
                        bRet = true;

                        //copy processed change list to image change list
                        ICDRChangeList pChangeList = CDRImage.GetChangeList();
                        // The image's change list is replaced as a whole, so it always mirrors the
                        // processed list.
                        pChangeList.Clear();
                        pChangeList.CopyFrom((CDRChangeList)m_pProcessedChangeList);
                    }
                }
            }

            // Runs even when nothing was undone.
            if (!IsChangeListDirty() && ImageSaved != null)
            {
                ImageSaved(this, false);
            }

            return bRet;
        }

        /// <summary>
        /// Redoes the item undone last, reinserting it at the position UndoChangeItem recorded for
        /// it.
        /// </summary>
        public bool RedoChangeItem()
        {
            if (m_pProcessedChangeList == null || m_pUndoChangeList == null)
            {
                return false;
            }

            // rip from undo change list to processed change list

            int nSize = 0;
            nSize = m_pUndoChangeList.Count;
            if (nSize > 0)
            {
                ICDRChangeItem pItem = m_pUndoChangeList[nSize];
                if (pItem != null)
                {
                    m_pUndoChangeList.Remove(nSize);

                    int UndonePos = 0;
                    if (m_UndoPosition.Count > 0)
                    {
                        // m_UndoPosition is kept in step with the undo list, one entry per undone
                        // item, last on top.
                        UndonePos = m_UndoPosition.Last();
                        m_UndoPosition.RemoveAt(m_UndoPosition.Count - 1);
                    }

                    int i = 0;
                    i = m_pProcessedChangeList.Count;
                    if (i >= 0)
                    {
                        // A position past the end is appended. For example, undoing item 3 of
                        // [A,B,C] leaves [A,B]; 3 > 2, so C is added at the end.
                        if (UndonePos > i)
                        {
                            m_pProcessedChangeList.Add(pItem);
                        }
                        else
                        {
                            // grow the list by one by appending a copy of the last item
                            ICDRChangeItem pLastItem = m_pProcessedChangeList[i];
                            if (pLastItem != null)
                            {
                                m_pProcessedChangeList.Add(pLastItem);
                            }

                            // we need to add the item at the position in the list
                            while ((i > 0) && (i > UndonePos))
                            {
                                ICDRChangeItem pMoveItem = m_pProcessedChangeList[i - 1];
                                if (pMoveItem != null)
                                {
                                    m_pProcessedChangeList[i] = pMoveItem;
                                }
                                i--;
                            }

                            m_pProcessedChangeList[UndonePos] = pItem;
                        }
                    }
                }

                //copy processed change list to image change list
                ICDRChangeList pChangeList = CDRImage.GetChangeList();
                pChangeList.Clear();
                pChangeList.CopyFrom((CDRChangeList)m_pProcessedChangeList);
            }

            if (!IsChangeListDirty() && ImageSaved != null)
            {
                ImageSaved(this, false);
            }

            // Nothing is redone when the undo list is empty.
            return nSize > 0;
        }

        /// <summary>
        /// Packs two counts as low and high 16 bits. For example, 3 and 2 give 3 + 2 * 65536 =
        /// 131075. The halves stay apart only while loWord is below 65536, and the int product fits
        /// only while hiWord is below 32768.
        /// </summary>
        private IntPtr MakeWParam(int loWord, int hiWord)
        {
            return new IntPtr(loWord + hiWord * 65536);
        }

        /// <summary>
        /// The processed count is in the low word and the undo count in the high word; 0 when
        /// either list is absent.
        /// </summary>
        public Int64 ChangeListInfo()
        {
            Int64 lRet = 0;

            int nProcessed = 0;
            int nUndo = 0;
            if (m_pProcessedChangeList != null && m_pUndoChangeList != null)
            {
                nProcessed = m_pProcessedChangeList.Count;
                nUndo = m_pUndoChangeList.Count;
                lRet = (Int64)MakeWParam(nProcessed, nUndo);
            }

            return lRet;
        }

        private byte[] getRevealerBytes(REVEALER_PARAMS revealerData)
        {
            int size = Marshal.SizeOf(revealerData);
            byte[] arr = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(revealerData, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// arr must hold at least Marshal.SizeOf(REVEALER_PARAMS) bytes.
        /// </summary>
        private REVEALER_PARAMS fromRevealerBytes(byte[] arr)
        {
            REVEALER_PARAMS revealerData = new REVEALER_PARAMS();
            int size = Marshal.SizeOf(revealerData);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(arr, 0, ptr, size);
            revealerData = (REVEALER_PARAMS)Marshal.PtrToStructure(ptr, revealerData.GetType());
            Marshal.FreeHGlobal(ptr);
            return revealerData;
        }

        private byte[] getBrightnessContrastBytes(CONTRAST_BRIGHTNESS_DATA contrasBrightnessData)
        {
            int size = Marshal.SizeOf(contrasBrightnessData);
            byte[] arr = new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.StructureToPtr(contrasBrightnessData, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /// <summary>
        /// arr must hold at least Marshal.SizeOf(CONTRAST_BRIGHTNESS_DATA) bytes.
        /// </summary>
        private CONTRAST_BRIGHTNESS_DATA fromBrightnessContrastBytes(byte[] arr)
        {
            CONTRAST_BRIGHTNESS_DATA contrastBrightnessData = new CONTRAST_BRIGHTNESS_DATA();
            int size = Marshal.SizeOf(contrastBrightnessData);
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(arr, 0, ptr, size);
            contrastBrightnessData = (CONTRAST_BRIGHTNESS_DATA)Marshal.PtrToStructure(ptr, contrastBrightnessData.GetType());
            Marshal.FreeHGlobal(ptr);
            return contrastBrightnessData;
        }

        /// <summary>
        /// Returns the last change item's position when it holds processOp, else 0. Only the last
        /// item is compared: a change made right after one of its kind replaces it, and one made
        /// after another change is a step of its own, so each replay ends as the screen showed.
        /// </summary>
        private int FindChangeOpInChangeList(short processOp)
        {
            int nSize = 0;
            int nRet = 0;
            // Positions are 1-based, so 0 can mean "not found".
            nSize = ProcessedChangeList.Count;

            if (nSize > 0)
            {
                ICDRChangeItem pItem = ProcessedChangeList[nSize];
                if (pItem != null)
                {
                    if (processOp == pItem.ChangeOp)
                    {
                        nRet = nSize;
                    }
                }
                nSize--;
            }

            return nRet;
        }

        /// <summary>
        /// Records a change. Contrast and brightness replace the last item when it is of the same
        /// kind; the other kinds are always appended.
        /// </summary>
        private bool AddChangeItem(short processOp, object data)
        {
            if (m_pProcessedChangeList == null)
            {
                return false;
            }

            var bRet = false;

            int nPosition = 0;
            ICDRChangeItem pItem = new CDRChangeItem();
            if (pItem != null)
            {
                DateTime timeCur = DateTime.Now;
                byte[] byteArray = null;
                object dataArray = null;
                Array dataT = null;

                int nSize = 0;

                switch ((PROCESS_OP)processOp)
                {
                    case PROCESS_OP.CONTRAST_BRIGHTNESS_OP:
                    case PROCESS_OP.CONTRAST_BRIGHTNESS_NORMAL_OP:

                        // data must be a boxed CONTRAST_BRIGHTNESS_DATA, or the unboxing cast
                        // throws.
                        var contrastBrightnessData = (CONTRAST_BRIGHTNESS_DATA)data;
                        nSize = Marshal.SizeOf(contrastBrightnessData);
                        byteArray = getBrightnessContrastBytes(contrastBrightnessData);

                        dataArray = byteArray;

                        if (dataArray != null)
                        {
                            dataT = (Array)dataArray;
                            byteArray = new byte[nSize];
                            dataT.CopyTo(byteArray, 0);
                        }
                        nPosition = FindChangeOpInChangeList(processOp);
                        break;

                    case PROCESS_OP.REVEALER_OP:
                        {
                            // The revealer item takes its parameters from the control's current
                            // state, not from data; nPosition stays 0, so it is appended.
                            REVEALER_PARAMS revealerData = getRevealerData();
                            nSize = Marshal.SizeOf(revealerData);
                            byteArray = getRevealerBytes(revealerData);
                            dataArray = byteArray;
                            if (dataArray != null)
                            {
                                dataT = (Array)dataArray;
                                byteArray = new byte[nSize];
                                dataT.CopyTo(byteArray, 0);
                            }
                            break;
                        }

                    case PROCESS_OP.COLORIZE_OP:
                        // One byte, 1 or 0, holds the colorize state that was set.
                        nSize = 1;
                        // data must be a boxed bool here.
                        dataArray = new byte[] { (byte)((bool)data ? 1 : 0) };
                        dataT = (Array)dataArray;
                        break;
                }

                // An operation not listed above is recorded with its date and op but no data.
                if (dataT != null)
                {
                    pItem.SetData(ref dataArray, nSize);
                }

                pItem.ChangeDate = timeCur;
                pItem.ChangeOp = processOp;

                ICDRChangeList pChangeList = CDRImage.GetChangeList();

                // The image's list is refilled from the processed list after the edit, so the two
                // stay equal.
                pChangeList.Clear();
                if (nPosition == 0)
                {
                    m_pProcessedChangeList.Add(pItem);
                }
                else
                {
                    m_pProcessedChangeList[nPosition] = pItem;
                }
                pChangeList.CopyFrom((CDRChangeList)m_pProcessedChangeList);
                bRet = true;
            }

            // Raised even when no item was added.
            if (ImageChanged != null && CDRImage != null)
            {
                ImageChanged(this, CDRImage);
            }
            return bRet;
        }

        /// <summary>
        /// Replays the change list on a background thread. A call made while a replay runs returns
        /// at once.
        /// </summary>
        public void ApplyChangeListWPF()
        {
            if (m_bProcessingChangeList)
                return;

            m_thread = new Thread(() =>
            {
                // UI state may only be touched on the dispatcher thread, so it is posted there.
                // The post is asynchronous, so processing may start before the cursor changes.
                zoomControl.Dispatcher.BeginInvoke(new ThreadStart(delegate
                {
                    if (ShowBlender || ProcessedChangeList.Count > 0)
                    {
                        EnableProgressBar = true;
                    }

                    Mouse.OverrideCursor = Cursors.Wait;
                }));

                ProcessChangeList();

                // Posted after the first post at the same priority, so it runs after it.
                zoomControl.Dispatcher.BeginInvoke(new ThreadStart(delegate
                {
                    Mouse.OverrideCursor = null;
                }));

                // ImageSaved is raised on this worker thread, so handlers must marshal to the UI
                // thread themselves.
                if (ImageSaved != null)
                {
                    ImageSaved(this, false);
                }

                m_thread = null;
                // The flag is cleared last, after m_thread is reset, so a new call cannot start
                // while this thread still owns m_thread.
                m_bProcessingChangeList = false;
            });

            // A background thread does not keep the process alive at shutdown.
            m_thread.IsBackground = true;
            // Set on the calling thread before Start, so a second call returns even if the thread
            // has not started yet.
            m_bProcessingChangeList = true;
            m_thread.Start();
        }

        public void DisplayListAllNotesDlg()
        {
            ListAllNotesDlg dlg = new ListAllNotesDlg();

            dlg.LoadNotesList(CDRImage);

            bool? result = dlg.ShowDialog();

        }

        public void DisplayChangeListDlg()
        {
            ChangeListDlg dlg = new ChangeListDlg(this);

            dlg.LoadChangeList(ProcessedChangeList, UndoChangeList);
            dlg.UndoEnhancementChanged += dlg_UndoEnhancementChanged;
            dlg.RedoEnhancementChanged += dlg_RedoEnhancementChanged;
            dlg.ChangeListSelectionChanged += dlg_ChangeListSelectionChanged;

            bool? result = dlg.ShowDialog();


            // the dialog is done, cancel any listeners
            dlg.UndoEnhancementChanged -= dlg_UndoEnhancementChanged;
            dlg.RedoEnhancementChanged -= dlg_RedoEnhancementChanged;
            dlg.ChangeListSelectionChanged -= dlg_ChangeListSelectionChanged;
        }

        void dlg_ChangeListSelectionChanged(object sender, int newPosition)
        {
            // The chosen position is undone, then the list is replayed, so the image shows the
            // result before listeners are told.
            UndoChangeItem(newPosition);
            ProcessChangeList();
            if (ChangeListChanged != null)
            {
                ChangeListChanged(this, ProcessedChangeList, UndoChangeList);
            }
        }

        void dlg_RedoEnhancementChanged(object sender, EventArgs e)
        {
            RedoChangeItem();
            ProcessChangeList();
            if (ChangeListChanged != null)
            {
                ChangeListChanged(this, ProcessedChangeList, UndoChangeList);
            }
        }

        void dlg_UndoEnhancementChanged(object sender, EventArgs e)
        {
            UndoChangeItem(-1);
            ProcessChangeList();
            if (ChangeListChanged != null)
            {
                ChangeListChanged(this, ProcessedChangeList, UndoChangeList);
            }
        }

        public bool GlobalNoteWPF()
        {
            bool changed = false;

            GlobalNoteDlg dlg = new GlobalNoteDlg();
            dlg.textBoxGlobalNotes.Text = m_strGlobalNote;

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                if (m_strGlobalNote != dlg.textBoxGlobalNotes.Text)
                {
                    m_strGlobalNote = dlg.textBoxGlobalNotes.Text;
                    CDRImage.Comments = m_strGlobalNote;
                    changed = true;
                    if (ImageChanged != null)
                    {
                        ImageChanged(this, CDRImage);
                    }
                }
            }

            return changed;
        }

        public string GetImageCommentsWPF()
        {
            return CDRImage.Comments;
        }

        /// <summary>
        /// Writes the note, calibration, notes, change list, annotations, thumbnail, LUT and user
        /// preference into image. Returns only the result of image.Update.
        /// </summary>
        public bool UpdateImageChanges(object image)
        {
            bool bStatus = false;

            if (image == null)
                return false;

            try
            {
                ICDRImage imageVersion = image as ICDRImage;
                if (imageVersion == null)
                {
                    return false;
                }

                if (imageVersion.IsLoaded() == false)
                {
                    bStatus = imageVersion.LoadImageData();
                }

                imageVersion.Comments = m_strGlobalNote;

                // set calibration
                imageVersion.MicronsPerPixelCal = CDRImage.MicronsPerPixelCal;

                // clear the note list before copying
                ICDRNoteList pList = new CDRNoteList();
                // Notes go through pList first because the target list is cleared before it is
                // filled; if it were the same list as the source, the notes would otherwise be
                // lost.
                ICDRNoteList pImageNoteList = CDRImage.GetNoteList();
                pList.CopyFrom((CDRNoteList)pImageNoteList);
                ICDRNoteList pNoteList = imageVersion.GetNoteList();
                if (pNoteList != null)
                {
                    pNoteList.Clear();
                    pNoteList.CopyFrom((CDRNoteList)pList);
                }

                // clear the change list before copying
                ICDRChangeList pChangeList = imageVersion.GetChangeList();
                if (pChangeList != null)
                {
                    pChangeList.Clear();
                    pChangeList.CopyFrom((CDRChangeList)ProcessedChangeList);
                }

                if (OriginalChangeList != null)
                {
                    OriginalChangeList.Clear();
                    // The list just written to the image also becomes OriginalChangeList.
                    OriginalChangeList.CopyFrom((CDRChangeList)ProcessedChangeList);
                }

                ICDRImage3 imageVersion3 = image as ICDRImage3;
                if (imageVersion3 != null)
                {
                    IPictureDisp picDisp = GetAnnotationsIPictureDisp();
                    if (picDisp != null)
                    {
                        imageVersion3.AnnotationsBitmap = picDisp;
                    }
                    else
                    {
                        // With no annotations picture, both annotation properties are set to null.
                        imageVersion3.Annotations = picDisp;
                        imageVersion3.AnnotationsBitmap = picDisp;
                    }
                }

                try
                {
                    var imageVersionThumb = image as ICDRImageThumb;
                    if (imageVersionThumb != null)
                    {
                        var translation = translateTransform;
                        var saveScale = ZoomScale;
                        var saveX = translation.X;
                        var saveY = translation.Y;

                        // The thumbnail is taken at scale 1 with no pan, so it shows the picture
                        // the same way whatever the user's view.
                        ZoomScale = 1;
                        translation.X = 0;
                        translation.Y = 0;

                        try
                        {
                            var displayPicture = GetDisplayPicture(viewBoxPanelColorize);
                            BitmapSource bitmapSource = (BitmapSource)displayPicture.Source;
                            IntPtr hBitsource = GetHBitmapFromBitmapSource(bitmapSource);

                            var picConverterSource = new Utilities.PictureDispConverter();
                            IPictureDisp picDispSource = picConverterSource.ToIPictureDisp(hBitsource);
                            if (picDispSource != null)
                            {
                                imageVersionThumb.Compress(picDispSource, "jpeg");
                            }
                        }
                        finally
                        {
                            // The user's view comes back even when the thumbnail fails.
                            ZoomScale = saveScale;
                            translation.X = saveX;
                            translation.Y = saveY;
                        }
                    }
                }
                catch (Exception)
                {
                    //don't fail just because this didn't update.
                }

                try
                {
                    //update smooth image lut
                    if (CDRImageSmooth != null)
                    {
                        ICDRImageLUT pImageLut = CDRImageSmooth.GetImageLUT();
                        if (pImageLut != null)
                        {
                            imageVersion.GetImageLUT().CopyFrom(pImageLut);
                        }
                    }

                    //save the user profile
                    bStatus = SaveUserTaskMetadata(imageVersion, UserProfiles.CurrentPreference);
                }
                catch (Exception)
                {}

                // Overwrites the results of LoadImageData and SaveUserTaskMetadata; only Update
                // decides the return value and the ImageSaved event.
                bStatus = imageVersion.Update();

                if (bStatus)
                {
                    if (ImageSaved != null)
                    {
                        ImageSaved(this, false);
                    }
                }
            }
            catch (COMException ex)
            {
                MessageBox.Show("The following error occurred trying to save image changes:\n" + ex.Message, "Error");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return bStatus;
        }

        /// <summary>
        /// Save the user's situation so it can be used again for this image
        /// </summary>
        private bool SaveUserTaskMetadata(object image, UserTaskPreference pref)
        {
            bool bStatus = false;

            try
            {
                ICDRImage3 imageVersion3 = image as ICDRImage3;
                if (imageVersion3 == null)
                    return false;

                string processingMetadata = imageVersion3.ProcessingMetadata;
                // Missing metadata starts from an empty Processing root, so DocumentElement below
                // is never null.
                if (string.IsNullOrEmpty(processingMetadata))
                {
                    processingMetadata = "<Processing />";
                }

                XmlDocument doc = new XmlDocument();
                // With no resolver, loading the XML fetches no external DTD or entity.
                doc.XmlResolver = null;
                doc.LoadXml(processingMetadata);
                XmlNode userMetadataNode = doc.SelectSingleNode("//ZoomControlWPF");

                if (userMetadataNode == null)
                {
                    userMetadataNode = doc.CreateElement("ZoomControlWPF");
                    doc.DocumentElement.AppendChild(userMetadataNode);

                    XmlAttribute attr = doc.CreateAttribute("version");
                    // The version is written only when the node is created, and is never updated
                    // later.
                    attr.Value = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    userMetadataNode.Attributes.Append(attr);
                }

                // An XPath starting with // searches the whole document, not only under
                // userMetadataNode.
                XmlNode taskNode = userMetadataNode.SelectSingleNode("//UserTaskPreference");
                if (taskNode == null)
                {
                    taskNode = doc.CreateElement("UserTaskPreference");
                    userMetadataNode.AppendChild(taskNode);
                }

                // Only the four attributes set below are left on the node.
                taskNode.Attributes.RemoveAll();

                XmlAttribute attrID = doc.CreateAttribute("task");
                // A null pref, Task, User or Map throws here, and the method returns false.
                attrID.Value = pref.Task.Name;
                taskNode.Attributes.Append(attrID);

                XmlAttribute attrUser = doc.CreateAttribute("user");
                attrUser.Value = pref.User.Name;
                taskNode.Attributes.Append(attrUser);

                XmlAttribute attrMap = doc.CreateAttribute("map");
                attrMap.Value = pref.Map;
                taskNode.Attributes.Append(attrMap);

                XmlAttribute attrSharpen = doc.CreateAttribute("sharpen");
                attrSharpen.Value = pref.Sharpen.ToString();
                taskNode.Attributes.Append(attrSharpen);

                imageVersion3.ProcessingMetadata = doc.InnerXml;

                bStatus = true;
            }
            catch (Exception)
            {
                // don't fail if this update fails, not end of the world
            }

            return bStatus;
        }

    }
}
