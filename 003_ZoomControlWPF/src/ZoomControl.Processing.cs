using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.ComponentModel;
using CDRDATADBLib;
using CDRImageProcessLib;
using ZoomControlWPF.Utilities;
using System.Runtime.InteropServices;
using System.Threading;
using System.Data;
using ZoomControlWPF.BeltavikUsers;
using ZoomControlWPF.Properties;

namespace ZoomControlWPF
{
    public partial class ZoomControl : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        #region Private Functions

        private void NoteEdited(NoteEventArgs noteArgs)
        {
            try
            {
                string noteText = noteArgs.NoteText;
                Point notePoint = new Point();
                notePoint.X = noteArgs.NoteCoordinate.X;
                notePoint.Y = noteArgs.NoteCoordinate.Y;

                ICDRNoteList pNoteList = CDRImage.GetNoteList();

                // The note list is indexed from 1.
                for (int j = 1; j <= pNoteList.Count; j++)
                {
                    ICDRNoteItem pNote = pNoteList[j];
                    // The note is found by exact coordinate match. Every note at that point gets
                    // the new text, and if none matches nothing changes.
                    if (pNote != null && pNote.XCoord == notePoint.X && pNote.YCoord == notePoint.Y)
                    {
                        pNote.NoteText = noteText;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private Line CreateTickMark(double x1, double y1, double x2, double y2)
        {
            return new Line()
            {
                SnapsToDevicePixels = true,
                X1 = x1,
                Y1 = y1,
                X2 = x2,
                Y2 = y2,
                Stroke = Brushes.White,
                StrokeThickness = 1,
            };
        }

        private Line CreateGridLine(double x1, double y1, double x2, double y2)
        {
            Line line = new Line()
            {
                SnapsToDevicePixels = true,
                X1 = x1,
                Y1 = y1,
                X2 = x2,
                Y2 = y2,
                Stroke = Brushes.Black,
                StrokeThickness = 1,
            };

            // add a binding
            var binding = new Binding("ShowGrid");
            binding.Mode = BindingMode.OneWay;
            binding.ElementName = "zoomControl"; 
            binding.Converter = new BooleanToVisibilityConverter(); 
            line.SetBinding(Line.VisibilityProperty, binding);

            return line;
        }

        private void CreateGridLines() 
        {
            // Layout is forced first so that ActualWidth and ActualHeight reflect the current size
            // and not a stale size.
            UpdateLayout();

            Canvas canvasGrid = this.canvasGrid;
            double height = canvasGrid.ActualHeight;
            double width = canvasGrid.ActualWidth;

            // An unmeasured canvas would make the line counts meaningless, so nothing is drawn
            // until it has a size.
            if ((width == 0) || (height == 0))
                return;

            // First, clear the canvas
            canvasGrid.Children.Clear();

            // If there is no image, nothing to do
            if (CDRImage == null)
                return;

            // Get the micron per pixel
            short nMPP = CDRImage.MicronsPerPixel;
            // A calibrated pixel size, when present, takes precedence over the nominal one.
            if (CDRImage.MicronsPerPixelCal > 0)
            {
                nMPP = CDRImage.MicronsPerPixelCal;
            }

            // We have a scale of 1:40 screen to image.
            double dxPitch = 25.0;// half a millimeter as pixels 1mm=40 pixels
            if (nMPP > 0)
            {
                // How many mm per pixel? 40mpp in um per pixel means 40 / 1000 mm per pixel
                // so we need to multiple dxPitch by 1000/40
                dxPitch = (1000.0 / nMPP);
            }

            // What is the increment? Start with half millimeter
            double dxIncrement = 0;
            double dyIncrement = 0;

            dxIncrement = dxPitch;
            dyIncrement = dxPitch;

            // Get the number of increments for each axes.  Each increment will be one millimeter.
            int xCount = (int)(width / dxIncrement);
            int yCount = (int)(height / dyIncrement);

            // Create the x axis
            double x1 = 0;
            for (int y = 0; y <= yCount; y++)
            {
                double y1 = y * dyIncrement;
                Line line = CreateGridLine(x1, y1, width, y1);
                canvasGrid.Children.Add(line);
            }
            // Create the y axis
            double y2 = 0;
            for (int x = 0; x <= xCount; x++)
            {
                double x2 = x * dxIncrement;
                Line line = CreateGridLine(x2, y2, x2, height);
                canvasGrid.Children.Add(line);
            }
        }

        private void CreateTickMarks()
        {
            // Get the canvas, width and height
            Canvas canvasTicks = this.canvasTicks;
            double height = viewBoxPanelColorize.ActualHeight;
            double width = viewBoxPanelColorize.ActualWidth;
            if ((width == 0) || (height == 0))
                return;

            // First, clear the canvas
            canvasTicks.Children.Clear();

            // If there is no image, nothing to do
            if (CDRImage == null)
                return;

            // Get the micron per pixel
            short nMPP = CDRImage.MicronsPerPixel;
            if (CDRImage.MicronsPerPixelCal > 0)
            {
                nMPP = CDRImage.MicronsPerPixelCal;
            }

            // What is our length for the small ticks, we will use 10
            int nSmallMark = 10;

            // The offset for the large marks
            int nLargeMark = 0;

            // We have a scale of 1:40 screen to image.
            double dxPitch = 10; // half a millimeter as pixels 1mm=40 pixels
            if (nMPP > 0)
            {
                // How many mm per pixel? 40mpp in um per pixel means 40 / 1000 mm per pixel
                // so we need to multiple dxPitch by 1000/40
                dxPitch = (1000.0 / nMPP) / 2.0;
            }

            // See the percentage of ticks we are showing
            GeneralTransform generalTransform = imageGrid.TransformToVisual(canvasTicks);
            Rect imageRectTransformed = generalTransform.TransformBounds(new Rect(0, 0, CDRImage.Width, CDRImage.Height));
            
            double dxTransformedRatio = imageRectTransformed.Width / CDRImage.Width;
            double dyTransformedRatio = imageRectTransformed.Height / CDRImage.Height;
            // How many ticks are we showing?
            double dxTransformedPitch = dxTransformedRatio * dxPitch;
            double dyTransformedPitch = dyTransformedRatio * dxPitch;

            // What is the increment? Start with one second of a centimeter
            double dxIncrement = 0;
            double dyIncrement = 0;

            dxIncrement = dxTransformedPitch;
            dyIncrement = dyTransformedPitch;

            // In expanded modes we want to skip every other tick.. In high expansion modes we want more space between the ticks
            int nDividend = 1;
            int nLargeTick = 10;
            // When ticks are closer than 3 pixels, only every tenth tick is drawn to avoid a solid
            // band.
            if (dyIncrement < 3)
            {
                nDividend = 10;
            }

            // Get the number of increments for each axes.  Each increment will be one millimeter.
            int xCount = 0;
            int yCount = 0;
            int xRight = 0;
            int yBottom = 0;

            // Compute for the increments how many ticks we have on each axis
            // We want to go through the entire image to the last tick that would fit without
            // being off the display
            xCount = (int)(nSmallMark / dxIncrement);
            yCount = (int)(nSmallMark / dyIncrement);
            xRight = (int)((width - nSmallMark) / dxIncrement);
            yBottom = (int)((height - nSmallMark) / dyIncrement);

            // Create the y axis ticks starting just after the first tick (not where the tick is)
            // updated to make sure we start tick counting from first tick at portion of screen that
            // will display it or sync to zero occurs
            for (int y = yCount; y <= yBottom; y++)
            {
                // Every tenth tick is full length and the others are half length.
                int dxTick = (y % nLargeTick) != 0 ? nSmallMark/2 : nSmallMark;
                double y1 = y * dyIncrement;

                Line line = CreateTickMark(nLargeMark, y1, dxTick + nLargeMark, y1);
                canvasTicks.Children.Add(line);

                Line line2 = CreateTickMark(width - nLargeMark, y1, width - dxTick - nLargeMark, y1);
                canvasTicks.Children.Add(line2);

                // The loop steps by nDividend. When ticks are thinned, this lands on multiples of
                // ten, which are the long ticks.
                y += nDividend - 1; // nDividend-1 because we added an increment in the loop
            }

            // Now create the ticks on the other axis ticks starting just after the first tick (not where the tick is)
            // updated to make sure we start tick counting from first tick at portion of screen that
            // will display it or sync to zero occurs
            nDividend = 1;
            if (dxIncrement < 3)
            {
                nDividend = 10;
            }
            for (int x = xCount; x <= xRight; x++)
            {
                
                int dyTick = (x % nLargeTick) != 0 ? nSmallMark/2 : nSmallMark;
                double x2 = x * dxIncrement;

                Line line = CreateTickMark(x2, nLargeMark, x2, dyTick + nLargeMark);
                canvasTicks.Children.Add(line);

                Line line2 = CreateTickMark(x2, height - nLargeMark, x2, height - dyTick - nLargeMark);
                canvasTicks.Children.Add(line2);

                x += nDividend - 1; //nDividend-1 because we added an increment in the loop
            }
        }

        #endregion Private Functions

        #region Debug Output

        public void CreateDebugLUTDisplay(ICDRImage image)
        {
            try
            {
                debugLut.Children.Clear();
                if (!ShowDebugOptions)
                    return;

                if ((image.Depth != 8) && (image.Depth != 12))
                {
                    return;
                }
                // Get the canvas, width and height
                double height = viewBoxPanelColorize.ActualHeight;
                double width = viewBoxPanelColorize.ActualWidth;

                Polyline polyline = new Polyline();
                polyline.Stroke = Brushes.SlateGray;
                polyline.StrokeThickness = 4;
                polyline.Points = new PointCollection();
                polyline.Points.Add(new Point(0, 0));
                polyline.Points.Add(new Point(0, height - 1));
                polyline.Points.Add(new Point(width - 1, height - 1));
                polyline.Stretch = Stretch.Uniform;
                debugLut.Children.Add(polyline);

                // CDRImage
                int bufferLength;
                short depth;

                byte[] buffer = (byte[])image.GetPixelsSingleDim(out bufferLength, out depth);

                // A depth of 12 gives 4096 histogram bins and a depth of 8 gives 256.
                int dataRange = (1 << depth);
                long[] lutCounts = new long[dataRange];
                lutCounts.Initialize();

                for (int i = 0; i < buffer.Length; i++)
                {
                    int value = buffer[i] & 0xFF;
                    // Pixels deeper than 8 bits take two bytes, low byte first. Only the low 12
                    // bits are kept, so the index stays inside a 12-bit range.
                    if (depth > 8)
                    {
                        value |= buffer[i + 1] << 8;
                        value &= 0xFFF; // mask off the extra bits
                        i++; // move to the next pixel
                    }

                    // Values are clamped so that a depth smaller than the sample width cannot
                    // index outside lutCounts.
                    value = Math.Max(0, value);
                    value = Math.Min(dataRange - 1, value);
                    lutCounts[value]++;
                }

                long maxCount = 0;
                for (int j = 0; j < dataRange; j++)
                {
                    maxCount = Math.Max(maxCount, lutCounts[j]);
                }

                Polyline polylineData = new Polyline();
                polylineData.Stroke = Brushes.DarkSeaGreen;
                polylineData.StrokeThickness = 1;
                polylineData.FillRule = FillRule.EvenOdd;
                PointCollection pointsData = new PointCollection();
                for (int i = 0; i < dataRange; i++)
                {
                    double dx = (double)i / (double)(dataRange - 1) * width;
                    // If every count is zero, maxCount is 0 and this division produces NaN or
                    // infinity.
                    double dy = (double)lutCounts[i] / (double)maxCount * height;
                    pointsData.Add(new Point(dx, height - dy));
                }
                polylineData.Points = pointsData;
                polylineData.Stretch = Stretch.Uniform;
                debugLut.Children.Add(polylineData);

                // Getting the CDRImageLUT object
                ICDRImageLUT imageLUT = image.GetImageLUT();
                if (imageLUT != null)
                {
                    ushort[] lutData = (ushort[])imageLUT.LutData;
                    short lutEntries = imageLUT.NumEntries;
                    Polyline polylineLut = new Polyline();
                    polylineLut.Stroke = Brushes.Crimson;
                    polylineLut.StrokeThickness = 2;
                    polylineLut.FillRule = FillRule.EvenOdd;
                    PointCollection pointsLut = new PointCollection();
                    for (int i = 0; i < lutEntries; i++)
                    {
                        // A table with a single entry divides by zero here.
                        double dx = (double)i / (double)(lutEntries - 1) * width;
                        double dy = (double)i / (double)(lutEntries - 1) * height;
                        if (lutData != null)
                        {
                            // LUT outputs are plotted on a 0-255 scale, so larger entries draw
                            // above the canvas height before Stretch.Uniform rescales the figure.
                            dy = lutData[i] / 255.0 * height;
                        }
                        pointsLut.Add(new System.Windows.Point(dx, height - dy));
                    }
                    polylineLut.Points = pointsLut;
                    polylineLut.Stretch = Stretch.Uniform;
                    debugLut.Children.Add(polylineLut);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        #region General

        private void canvasTicks_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            CreateTickMarks();
        }

        private void viewBoxPanelColorize_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RecomputeNotePosition();
        }

        private void imageGrid_LayoutUpdated(object sender, EventArgs e)
        {
            RecomputeNotePosition();
        }

        #endregion

        #region Skywriter Notes
        private void SkyWriterColor()
        {
            CHOOSECOLORWPF.CHOOSECOLOR cc = new CHOOSECOLORWPF.CHOOSECOLOR();

            cc.lStructSize = Marshal.SizeOf(cc);

            cc.hwndOwner = CHOOSECOLORWPF.GetDesktopWindow();

            cc.rgbResult = AnnotationsColor;

            // This reserves 64 bytes for the custom colour array, which is sixteen 4-byte COLORREF
            // entries.
            cc.lpCustColors = Marshal.AllocCoTaskMem(64);

            // This flag makes the dialog open with rgbResult as its initial colour.
            cc.Flags = 0x01;

            CHOOSECOLORWPF.ChooseColorA(ref cc);
            Marshal.FreeCoTaskMem(cc.lpCustColors);

            AnnotationsColor = (int)cc.rgbResult;
        }
        #endregion

        #region UI Event Handlers

        private void btnSavePref_Click(object sender, RoutedEventArgs e)
        {
            // Show a message box prompting whether they want to update the preferences
            string caption = string.Format( ZoomControlWPF.Properties.Resources.STR_SAVE_PREF_CAPTION);
            string message = string.Format( ZoomControlWPF.Properties.Resources.STR_SAVE_PREF_MESSAGE, BlendWeight, UserProfiles.CurrentTask.Name, UserProfiles.CurrentUser.Name );
            MessageBoxResult result = MessageBox.Show(message, caption, MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                // Take the value of the blend and set it as the default for this mapping and user
                UserProfiles.UpdatePreference(UserProfiles.CurrentPreference, UserProfiles.CurrentPreference.Map, BlendWeight);

            }

        }
        #endregion


        #region Change List Operations

        /// <summary>
        /// Positive
        /// </summary>
        public void Positive()
        {
            // While the change list is being replayed, user operations are ignored so they cannot
            // interleave with the replay or add items to the list.
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoPositive();

            dispatcher_UpdateImageDisplay();

            // The positive toggle is recorded with op code 11. On replay it is matched against
            // PROCESS_OP.POSITIVE_OP.
            AddChangeItem((short)PROCESS_OP.POSITIVE_OP, null);
        }
        private void DoPositive()
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Simply toggle the negative flag
                Negative = !Negative;
            }));
        }

        /// <summary>
        /// SpotRemover removes specks of dust and dirt from a image.
        /// </summary>
        public void SpotRemover()
        {
            // Do nothing if we are currently processing a change list operation
            if ( m_bProcessingChangeList )
            {
                return;
            }

            DoSpotRemover();

            // Update and invalidate the image (force a redraw)
            dispatcher_UpdateImageDisplay();

            // Add a change item to the list of change items drawn to the image
            AddChangeItem((short)PROCESS_OP.SPOT_REMOVE_OP, null);
        }

        private void DoSpotRemover()
        {
            // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
            ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
            if (imageProcessor != null)
            {
                imageProcessor.SpotRemover(CDRImageSmooth);
                if (CDRImageSharp != null)
                {
                    imageProcessor.SpotRemover(CDRImageSharp);
                }
            }
        }

        /// <summary>
        /// MaxContrast finds the maximum and minimum pixel values in an image and linearly scale the pixel values to a full range.
        /// </summary>
        public void MaxContrast()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoMaxContrast();

            // Update the image and force a redraw
            dispatcher_UpdateImageDisplay();

            // Add a change item to the list of change items drawn to the image
            AddChangeItem((short)PROCESS_OP.MAX_CONTRAST_OP, null);
        }

        private void DoMaxContrast()
        {
            // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
            ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
            if(imageProcessor != null)
            {
                imageProcessor.MaxContrast(CDRImageSmooth);
                if (CDRImageSharp != null)
                {
                    imageProcessor.MaxContrast(CDRImageSharp);
                }
            }
        }

        /// <summary>
        /// Sharpen amplifies the high frequency information (edges) in an image.
        /// </summary>
        public void Sharpen()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoSharpen();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.SHARPEN_OP, null);
        }
        private void DoSharpen()
        {
            // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
            ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
            if (imageProcessor != null)
            {
                imageProcessor.Sharpen(CDRImageSmooth);
                if (CDRImageSharp != null)
                {
                    imageProcessor.Sharpen(CDRImageSharp);
                }
            }
        }

        /// <summary>
        /// Equalize compresses an image's dynamic range while compressing the intensity range.
        /// </summary>
        public void Equalize()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }
            DoEqualize();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.EQUALIZE_OP, null);
        }

        private void DoEqualize()
        {
            // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
            ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
            if (imageProcessor != null)
            {
                imageProcessor.Equalize(CDRImageSmooth);
                if (CDRImageSharp != null)
                {
                    imageProcessor.Equalize(CDRImageSharp);
                }
            }
        }

        /// <summary>
        /// Normalize Contrast. Contrast brightness normalize. 
        /// </summary>
        public void NormalizeContrast()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            CONTRAST_BRIGHTNESS_DATA data;
            // Here cpos 256 gives contrast 256/255 and brightness (256-256)/2 - 0 = 0 in
            // DoPerformContrastOperation.
            data.cpos = 256;
            data.bpos = 0;
            data.reset = true;

            data.highThresh = 0;
            data.lowThresh = 0;

            DoPerformContrastOperation(data);

            // This reset happens after the operation has been posted, so the data stored with the
            // change item carries cpos 0. The displayed operation used 256.
            data.cpos = 0;

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.CONTRAST_BRIGHTNESS_NORMAL_OP, data);
        }

        public void PerformContrastOperation(Int64 whichOp, short amount, Int64 cpos, Int64 bpos, short nStep)
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            CONTRAST_BRIGHTNESS_DATA data = new CONTRAST_BRIGHTNESS_DATA();

            // Calculate the high and low thresholds
            short sliderLowThresh = 0;
            short sliderHighThresh = 0;

            // Worked example: with cpos 128 and bpos 0, low = (256-128)/2 - 0 = 64 and high = 128
            // + 64 = 192. Both values are then scaled by nStep.
            sliderLowThresh = (short)((256.0 - cpos) / 2.0 - bpos);
            sliderHighThresh = (short)(cpos + sliderLowThresh);

            // Take the slider value and calculate the low and high thresholds
            sliderLowThresh *= nStep;
            sliderHighThresh *= nStep;

            data.lowThresh = sliderLowThresh;
            data.highThresh = sliderHighThresh;
            
            data.cpos = (int)cpos;
            data.bpos = (int)bpos;
            data.reset = false;

            DoPerformContrastOperation(data);

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.CONTRAST_BRIGHTNESS_OP, data);
        }

        private void DoPerformContrastOperation(CONTRAST_BRIGHTNESS_DATA data)
        {
            // The positions are copied to locals before the lambda runs, so the posted work uses
            // the values as they were at call time.
            Int64 cpos = data.cpos;
            Int64 bpos = data.bpos;

            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                try
                {
                    // calculate contrast from the contrast position
                    double contrast = cpos / 255.0;
                    // calculate brightness from the contrast and brightness positions
                    double brightness = (256.0 - cpos) / 2.0 - bpos;
                    brightness /= 256.0;

                    Brightness = brightness;
                    Contrast = contrast;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }));
        }


        /// <summary>
        /// Emboss accentuates lines and edges with white, then combines them with the original image.
        /// </summary>
        public void Emboss()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoEmboss();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.EMBOSS_OP, null);
        }
        private void DoEmboss()
        {
            // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
            ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
            if (imageProcessor != null)
            {
                imageProcessor.Emboss(CDRImageSmooth);
                if (CDRImageSharp != null)
                {
                    imageProcessor.Emboss(CDRImageSharp);
                }
            }
        }
        private REVEALER_PARAMS getRevealerData()
        {
            REVEALER_PARAMS revealerData;

            // These defaults are used for any key that is missing from the settings file.
            revealerData.additional_scan_pairs = 2;
            revealerData.apply_spot_remover = 1;
            revealerData.image1_cursor1 = 1;
            revealerData.image1_cursor2 = 21;
            revealerData.image1_weight = 20;
            revealerData.image2_cursor1 = 1;
            revealerData.image2_cursor2 = 81;
            revealerData.image2_weight = 40;
            revealerData.orig_weight = 40;
            revealerData.reserved1 = 0;
            revealerData.reserved2 = 0;

            const string revealerKeyPath = "Software\\Melretra Technologies, Inc.\\CDR\\Revealer";

            // Get data from cdrsettings.xml
            try
            {
                CDRXMLFile xmlFile = new CDRXMLFile();
                // A parse failure on any key stops reading, but values already read are kept.
                // Later keys fall back to their defaults.
                if (xmlFile.LoadXMLSettings(CDRXMLFile.GetCDRSettingsFilePath()))
                {
                    string strAddScanPairs = xmlFile.GetSetting(revealerKeyPath, "additional_scan_pairs");
                    if (strAddScanPairs != null)
                    {
                        revealerData.additional_scan_pairs = int.Parse(strAddScanPairs);
                    }

                    string strApplySpotRemover = xmlFile.GetSetting(revealerKeyPath, "apply_spot_remover");
                    if (strApplySpotRemover != null)
                    {
                        revealerData.apply_spot_remover = int.Parse(strApplySpotRemover);
                    }

                    string strImage1Cursor1 = xmlFile.GetSetting(revealerKeyPath, "image1_cursor1");
                    if (strImage1Cursor1 != null)
                    {
                        revealerData.image1_cursor1 = int.Parse(strImage1Cursor1);
                    }

                    string strImage1Cursor2 = xmlFile.GetSetting(revealerKeyPath, "image1_cursor2");
                    if (strImage1Cursor2 != null)
                    {
                        revealerData.image1_cursor2 = int.Parse(strImage1Cursor2);
                    }

                    string strImage1Weight = xmlFile.GetSetting(revealerKeyPath, "image1_weight");
                    if (strImage1Weight != null)
                    {
                        revealerData.image1_weight = int.Parse(strImage1Weight);
                    }

                    string strImage2Cursor1 = xmlFile.GetSetting(revealerKeyPath, "image2_cursor1");
                    if (strImage2Cursor1 != null)
                    {
                        revealerData.image2_cursor1 = int.Parse(strImage2Cursor1);
                    }

                    string strImage2Cursor2 = xmlFile.GetSetting(revealerKeyPath, "image2_cursor2");
                    if (strImage2Cursor2 != null)
                    {
                        revealerData.image2_cursor2 = int.Parse(strImage2Cursor2);
                    }

                    string strImage2Weight = xmlFile.GetSetting(revealerKeyPath, "image2_weight");
                    if (strImage2Weight != null)
                    {
                        revealerData.image2_weight = int.Parse(strImage2Weight);
                    }

                    string strOrigWeight = xmlFile.GetSetting(revealerKeyPath, "orig_weight");
                    if (strOrigWeight != null)
                    {
                        revealerData.orig_weight = int.Parse(strOrigWeight);
                    }

                    string strReserved1 = xmlFile.GetSetting(revealerKeyPath, "reserved1");
                    if (strReserved1 != null)
                    {
                        revealerData.reserved1 = int.Parse(strReserved1);
                    }

                    string strReserved2 = xmlFile.GetSetting(revealerKeyPath, "reserved2");
                    if (strReserved2 != null)
                    {
                        revealerData.reserved2 = int.Parse(strReserved2);
                    }
                }
            }
            catch (Exception)
            {
            }

            return revealerData;
        }
        /// <summary>
        /// Revealer combines an image's original, smoothed, and sharp versions on a pixel by
        /// pixel basis in a manner dependant on the pixel's spatial frequency.
        /// </summary>
        public void Revealer()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoRevealer();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.REVEALER_OP, null);
        }
        private void DoRevealer()
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // The wait cursor is set and cleared inside the same UI-thread work item. An
                // exception from the processor would leave it set.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
                ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
                if (imageProcessor != null)
                {
                    // The settings are read again for each image, so the smooth and sharp images
                    // each get their own parse of the settings file.
                    imageProcessor.Revealer(CDRImageSmooth, getRevealerData());
                    if (CDRImageSharp != null)
                    {
                        imageProcessor.Revealer(CDRImageSharp, getRevealerData());
                    }
                }

                Mouse.OverrideCursor = null;
            }));
        }

        /// <summary>
        /// Set Colorize SkyOption button value. Added CDR 2.8 PAN Classic
        /// </summary>
        /// <param name="newVal"></param>
        public void SetColorize(bool newVal)
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoColorize(newVal);

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.COLORIZE_OP, newVal);
        }
        private void DoColorize(bool bColorize)
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Record that we are in colorize mode
                Colorize = bColorize;
            }));
        }
        private void DoToggleColorize()
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Record that we are in colorize mode
                Colorize = !Colorize;
            }));

        }

        /// <summary>
        /// Flip the image Left to Right
        /// </summary>
        public void FlipLeftRight()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoFlipLeftRight();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.FLIP_LEFT_RIGHT_OP, null);
        }
        private void DoFlipLeftRight()
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Toggle the flip left to right flag
                FlipHorizontal = !FlipHorizontal;
            }));
        }

        /// <summary>
        /// Flip the image up and down.
        /// </summary>
        public void FlipUpDown()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoFlipUpDown();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.FLIP_UP_DOWN_OP, null);
        }
        private void DoFlipUpDown()
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Toggle the flip up and down flag
                FlipVertical = !FlipVertical;
            }));
        }

        /// <summary>
        /// Rotate the image by 180 degrees
        /// </summary>
        public void Rotate180()
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }

            DoRotate180();

            dispatcher_UpdateImageDisplay();

            AddChangeItem((short)PROCESS_OP.ROTATE_180_OP, null);
        }
        private void DoRotate180()
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Increment the rotation by 180 degrees
                Rotate += 180;
            }));
        }

        public void PutRotate(short newVal)
        {
            // Do nothing if we are currently processing a change list operation
            if (m_bProcessingChangeList)
            {
                return;
            }
            DoRotate(newVal);

            dispatcher_UpdateImageDisplay();

            // The rotation op code itself is stored as the change item op, so newVal must be a
            // PROCESS_OP value that DoRotate and ApplyChangeItem recognise.
            AddChangeItem(newVal, null);
        }
        private void DoRotate(short processOp)
        {
            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
            {
                // Adjust the rotation for the requested operation
                PROCESS_OP rotateProcess = (PROCESS_OP)processOp;

                switch (rotateProcess)
                {
                    case PROCESS_OP.REORIENT_NORMAL_OP:
                       Rotate = 0;
                       FlipHorizontal = false;
                       FlipVertical = false;
                       scaleViewboxTransform.ScaleX = 1;
                       scaleViewboxTransform.ScaleY = 1;
                       break;
                    case PROCESS_OP.ROTATE_180_OP:
                        Rotate += 180;
                        break;
                    case PROCESS_OP.FLIP_UP_DOWN_OP:
                        // Flips toggle the flip flags, as DoFlipUpDown and DoFlipLeftRight do.
                        FlipVertical = !FlipVertical;
                        break;
                    case PROCESS_OP.FLIP_LEFT_RIGHT_OP:
                        FlipHorizontal = !FlipHorizontal;
                        break;
                   case PROCESS_OP.ROTATE_90_OP:
                        Rotate += 90;
                        break;
                    case PROCESS_OP.ROTATE_270_OP:
                        Rotate += 270;
                        break;
                    default:
                        break;
                }

            }));
        }

        #endregion 

        #region IChangeListControl Members

        public bool IsChangeListDirty()
        {
            bool bIsDirty = false;

            // With no processed or original list there is nothing to compare, so the list is
            // reported clean.
            if (m_pProcessedChangeList == null)
            {
                return bIsDirty;
            }

            ICDRChangeList pOriginalChangeList = OriginalChangeList;
            if (pOriginalChangeList == null)
            {
                return bIsDirty;
            }
            long lProcessCount = 0, lOriginalCount = 0;

            lProcessCount = m_pProcessedChangeList.Count;
            lOriginalCount = pOriginalChangeList.Count;

            // A change in item count marks the list dirty without comparing any contents.
            if (lProcessCount != lOriginalCount)
            {
                return true;
            }
            for (int i = 1; i <= lProcessCount; i++)
            {
                ICDRChangeItem pProcessedChangeItem = m_pProcessedChangeList[i];
                ICDRChangeItem pOriginalChangeItem = pOriginalChangeList[i];

                // When either item at an index is null, that position is treated as unchanged.
                if (pProcessedChangeItem != null && pOriginalChangeItem != null)
                {
                    short nProcessedOp = 0, nOriginalOp = 0;

                    nProcessedOp = pProcessedChangeItem.ChangeOp;
                    nOriginalOp = pOriginalChangeItem.ChangeOp;

                    if (nProcessedOp != nOriginalOp)
                    {
                        return true;
                    }
                    long lProcessedLength = 0, lOriginalLength = 0;

                    lProcessedLength = pProcessedChangeItem.DataLength;
                    lOriginalLength = pOriginalChangeItem.DataLength;

                    if (lProcessedLength != lOriginalLength)
                    {
                        return true;
                    }

                    // Data payloads are compared byte for byte, and only when both sides declare
                    // some data.
                    if (lProcessedLength > 0)
                    {
                        object pProcessedChange = pProcessedChangeItem.GetData();
                        object pOriginalChange = pOriginalChangeItem.GetData();

                        if (pProcessedChange != null && pOriginalChange != null)
                        {
                            Array aProcessedChange = (Array)pProcessedChange;
                            Array aOriginalChange = (Array)pOriginalChange;
                            byte[] bProcessedData = null;
                            byte[] bOriginalData = null;

                            bProcessedData = new byte[aProcessedChange.Length];
                            bOriginalData = new byte[aOriginalChange.Length];
                            aProcessedChange.CopyTo(bProcessedData, 0);
                            aOriginalChange.CopyTo(bOriginalData, 0);

                            if (bProcessedData != null && bOriginalData != null)
                            {
                                if (bProcessedData.Length != bOriginalData.Length)
                                    return true;

                                for (int j = 0; j < aProcessedChange.Length; j++)
                                {
                                    if (bProcessedData[j] != bOriginalData[j])
                                        return true;

                                }
                            }
                        }
                    }

                }
            }

            // No difference was found in op, length or data, so the list is not dirty.
            return bIsDirty;
        }

        /// <summary>
        /// The ApplyChangeItem method is called by the FourColorControl when applying a list of change items
        /// </summary>
        /// <param name="pChangeItem">A pointer to the change item object being applied</param>
        private bool ApplyChangeItem(object pChangeItem)
        {
            // Do nothing if nothing specified
            if (pChangeItem == null)
                return false;


            CDRChangeItem pItem = pChangeItem as CDRChangeItem;
            if (pItem != null)
            {
                short nOp = pItem.ChangeOp;
                int nDataLength = 0;

                nDataLength = pItem.DataLength;


                object pChange = pItem.GetData();
                Array aChange = null;
                byte[] data = null;


                if (pChange != null)
                {
                    aChange = (Array)pChange;
                    // The data is copied into a byte[] whatever array type GetData returns, so the
                    // deserializers always receive plain bytes.
                    data = new byte[aChange.Length];

                    // Copy .GetData method return to avoid Invalid Cast type errors e.g. String[]
                    aChange.CopyTo(data, 0);
                }

                switch ((PROCESS_OP)nOp)
                {
                    case PROCESS_OP.SPOT_REMOVE_OP:
                        DoSpotRemover();
                        break;
                    case PROCESS_OP.MAX_CONTRAST_OP:
                        DoMaxContrast();
                        break;
                    case PROCESS_OP.POSITIVE_OP:
                        DoPositive();
                        break;
                    case PROCESS_OP.SHARPEN_OP:
                        DoSharpen();
                        break;
                    case PROCESS_OP.CONTRAST_BRIGHTNESS_OP:
                        // The stored bytes are applied only when the declared length matches the
                        // actual length. Otherwise the item is skipped and the contrast is left
                        // unchanged.
                        if (data != null && nDataLength == data.Length)
                        {
                            // De-Serialize the change data to get the contrast brightness settings
                            CONTRAST_BRIGHTNESS_DATA cb_data = fromBrightnessContrastBytes(data);

                            DoPerformContrastOperation(cb_data);
                        }
                        break;
                    case PROCESS_OP.CONTRAST_BRIGHTNESS_NORMAL_OP:
                        // The normalize operation stores no data of its own, so its fixed
                        // parameters are rebuilt here. They must match those used in
                        // NormalizeContrast.
                        CONTRAST_BRIGHTNESS_DATA norm_data;

                        norm_data.reset = true;
                        norm_data.highThresh = 0;
                        norm_data.lowThresh = 0;
                        norm_data.cpos = 256;
                        norm_data.bpos = 0;
                        DoPerformContrastOperation(norm_data);
                        break;
                    case PROCESS_OP.EQUALIZE_OP:
                        DoEqualize();
                        break;
                    case PROCESS_OP.EMBOSS_OP:
                        DoEmboss();
                        break;
                    case PROCESS_OP.REVEALER_OP:
                        {
                            REVEALER_PARAMS revealerData = getRevealerData();

                            // When serialized revealer parameters are present and consistent, they
                            // replace the settings-file values. This keeps the replay the same as
                            // the original operation.
                            if (data != null && nDataLength == data.Length)
                            {
                                // revealer data is serialized to the change item
                                revealerData = fromRevealerBytes(data);
                            }
                            zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
                            {
                                // run revealer on the UI thread so the user knows that it's happening
                                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                                // Create the CDRImageProcessor, apply changes in SpotRemover and store vars
                                ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
                                if (imageProcessor != null)
                                {
                                    imageProcessor.Revealer(CDRImageSmooth, revealerData);
                                    if (CDRImageSharp != null)
                                    {
                                        imageProcessor.Revealer(CDRImageSharp, revealerData);
                                    }
                                }

                                Mouse.OverrideCursor = null;
                            }));
                        }
                        break;
                    case PROCESS_OP.FLIP_LEFT_RIGHT_OP:
                        DoFlipLeftRight();
                       break;
                    case PROCESS_OP.FLIP_UP_DOWN_OP:
                        DoFlipUpDown();
                        break;
                    case PROCESS_OP.REORIENT_NORMAL_OP:
                        DoRotate((short)PROCESS_OP.REORIENT_NORMAL_OP);
                        break;
                    case PROCESS_OP.ROTATE_90_OP:
                        DoRotate((short)PROCESS_OP.ROTATE_90_OP);
                        break;
                    case PROCESS_OP.ROTATE_180_OP:
                        DoRotate180();
                        break;
                    case PROCESS_OP.ROTATE_270_OP:
                        DoRotate((short)PROCESS_OP.ROTATE_270_OP);
                        break;
                    case PROCESS_OP.COLORIZE_OP:
                        // SetColorize stores the state it set, which replay sets again. An item
                        // stored without data toggles colorize.
                        if (data != null && nDataLength == data.Length)
                        {
                            DoColorize(data[0] != 0);
                        }
                        else
                        {
                            DoToggleColorize();
                        }
                        break;
                    default:
                        break;
                }
            }

            if (pItem != null && Marshal.IsComObject(pItem))
            {
                // The item's COM reference is released here. The caller must not use the item
                // after passing it in. A managed item (the stand-ins' lists) has none.
                Marshal.ReleaseComObject(pItem);
            }

            return true;
        }

        private void ResetImageProps()
        {
            Rotate = 0;
            FlipVertical = false;
            FlipHorizontal = false;
            // Each flip negated the axis that the rotation of its time gave, so clearing the flags
            // after another rotation can leave an axis negated: the scale is set back as well.
            scaleViewboxTransform.ScaleX = 1;
            scaleViewboxTransform.ScaleY = 1;
            Contrast = 1;
            Brightness = 0;
            Colorize = false;
            Negative = false;
        }

        /// <summary>
        /// This method is called by the owner of the FourColorControl when the owner
        /// wants the control to process the current change list.
        /// </summary>
        public void ProcessChangeList()
        {
            // Do nothing if no change list
            if (m_pProcessedChangeList == null || CDRImageSmooth == null || CDRImageOriginal == null)
            {
                return;
            }
            // Get the number of items in the change list
            int nNumItems = 0;
            nNumItems = m_pProcessedChangeList.Count;

            try
            {
                ICDRImageProcessor imageProcessor = new CDRImageProcessorClass();
                bool bProcessed = imageProcessor.IsProcessusMaximusAvailable(CDRImageOriginal);
                if (bProcessed)
                {
                    // get the current mapping
                    var mapping = "General";
                    if (UserProfiles != null && UserProfiles.CurrentPreference != null)
                    {
                        mapping = UserProfiles.CurrentPreference.Map;
                    }

                    // When no preference is set, the mapping name falls back to "General".
                    string enhancements = string.Format("<ProcessusMaximus returnProcessing='true' includeResults='true' mappingName='{0}' demoMode='{1}' />", mapping, DemoMode?"true":"false");
                    ICDRImageList imageList = null; 
                    try
                    {
                        // The processor may rewrite the enhancements string, so it is passed by
                        // ref and the returned text is what gets stored in XmlMaximusParams below.
                        bool success = imageProcessor.ProcessusMaximus(CDRImage, out object results, ref enhancements);
                        if (success && results != null)
                        {
                            imageList = (CDRImageList)results;
                            // Both the smooth and sharp results must be present. With fewer than
                            // two images nothing is copied and the image display is not refreshed
                            // here.
                            if (imageList.Count >= 2)
                            {
                                // smooth returned first
                                if (CDRImageSmooth != null)
                                {
                                    CDRImageSmooth.CopyFrom(imageList[1], 0);

                                }
                                if (CDRImageSharp != null)
                                {
                                    // sharp returned second
                                    CDRImageSharp.CopyFrom(imageList[2], 0);
                                    // The smooth image takes the sharp image's lookup table, so
                                    // both display with the same tone mapping.
                                    CDRImageSmooth.GetImageLUT().CopyFrom(CDRImageSharp.GetImageLUT());
                                }
                                XmlMaximusParams = enhancements;
                                dispatcher_UpdateImageDisplay();
                            }
                        }
                    }
                    catch(Exception)
                    {
                        // Failed to get updated images
                    }
                }
                else
                {
                    // Processing not available so just copy the image
                    CDRImageSmooth.CopyFrom(CDRImage, 0);

                }

                // Initialize control property values for the new image
                // We want to wait for the dispatcher to get done at these points.
                DispatcherOperation dispatcher = zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    ResetImageProps();
                }));
                // The property reset must finish before the change items are replayed. Otherwise
                // the posted toggles (flip, negative, colorize) could run before the reset and be
                // cleared by it.
                dispatcher.Wait();

                // This does not need to wait
                zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    if (SeriesFlipped)
                    {
                        FlipHorizontal = true;
                    }
                }));

                // Change list indexes are 1-based. Items run in list order because flips, negative
                // and colorize are toggles whose result depends on the order and count of earlier
                // items.
                for (int n = 1; n <= nNumItems; n++)
                {
                    ICDRChangeItem changeItem = null;
                    changeItem = m_pProcessedChangeList[n];

                    if (changeItem != null)
                    {
                        // Replay calls the Do* methods directly rather than the public operations.
                        // This means no new change items are appended while the list is being
                        // walked.
                        ApplyChangeItem(changeItem);
                    }
                }

                // Do not need to wait for this one
                zoomControl.Dispatcher.BeginInvoke(new ThreadStart(() =>
                {
                    dispatcher_UpdateImageDisplay();
                }));

            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
