/*
 * Turns mouse and command input into zoom, pan, contrast, sharpening, highlight, notes,
 * flashlight, density-profile and measurement actions on the displayed image, chosen by the
 * current MouseMode. A left press records the start points and scale, and re-anchors the scale
 * transform at the click. It may also capture the mouse on imageGrid. Mouse moves then read those
 * stored start points to compute deltas. The left release ends capture and commits the result, for
 * example a contrast change item, a zoom rectangle, a saved profile file or a calibration.
 * Multi-point measuring is the exception: it uses m_IsMultiMeasureTracking instead of capture, and
 * the right button cancels it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Windows.Threading;
using System.ComponentModel;


using ZoomControlWPF.Measurement;
using ZoomControlWPF.Shaders;
using ZoomControlWPF.Highlight;
using ZoomControlWPF.BeltavikUsers;

using CDRDATADBLib;
using ZoomControlWPF.Utilities;

namespace ZoomControlWPF
{
    /// <summary>
    /// This control allows zooming and panning of images. 
    /// </summary>

    public partial class ZoomControl : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Runs on every change of the scale transform. When SuppressZoomScaleEvents is set,
        /// listeners are not told of the new scale, but note positions and tick marks are still
        /// rebuilt so they keep matching the image.
        /// </summary>
        void scaleTransform_Changed(object sender, EventArgs e)
        {
            // The null check skips raising the event when no handler is subscribed.
            if ((!SuppressZoomScaleEvents) && (ZoomScaleChanged != null))
            {
                ZoomScaleChanged(this, ZoomScale);
            }

            // Notes and tick marks are placed in screen terms, so both must be recomputed after
            // any scale change, including animated ones.
            RecomputeNotePosition();
            CreateTickMarks();
        }

        /// <summary>
        /// Stops a multi-point or angle measurement that is in progress. It does nothing when no
        /// tracking is active.
        /// </summary>
        public void CancelMultiMeasure()
        {

            if (m_IsMultiMeasureTracking)
            {

                if (Measurements.Lines.Count > 0)
                {
                    // The last line is the segment still following the pointer, so removing it
                    // keeps only the segments the user fixed by clicking.
                    Measurements.Lines.Remove(Measurements.Lines.Last());
                }
               
                m_IsMultiMeasureTracking = false;
            }
        }


        /// <summary>
        /// Re-anchors zoom at the current pointer position, the same way a left press does, but
        /// without needing a real mouse event. The start fields it sets are the ones later mouse
        /// moves subtract from.
        /// </summary>
        public void InitializeZoomClickPoint()
        {
            // GetPosition on these constructed args asks the primary mouse device for its current
            // position relative to each element. No real click is needed.
            MouseButtonEventArgs e = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
            TranslateTransform xfrmTranslate = translateTransform;
            ScaleTransform xfrmScale = scaleTransform;

            DisableZoomAnimation();
            DisableTranslateAnimation();

            // These start points and the start scale are shared with image_MouseMove, which works
            // out drag distances from them.
            m_StartImageGrid = e.GetPosition(imageGrid);
            m_StartImageRoot = e.GetPosition(imageRoot);
            m_StartZoomControl = e.GetPosition(this);
            m_ScaleStart = ZoomScale;

            Point ptClick = e.GetPosition(imageRoot);
            Point ptImageGridClick = e.GetPosition(imageGrid);
            Point ptTransformedImageGridClick = imageGrid.LayoutTransform.Transform(ptImageGridClick);

            Rect rcTransformedImageGrid = imageGrid.LayoutTransform.TransformBounds(new Rect(0, 0, imageGrid.ActualWidth, imageGrid.ActualHeight));

            // The scale centre is the click point inside the layout-transformed grid, measured
            // from the grid's transformed top-left corner. The zoom then grows outward from where
            // the pointer is.
            xfrmScale.CenterX = ptTransformedImageGridClick.X - rcTransformedImageGrid.Left;
            xfrmScale.CenterY = ptTransformedImageGridClick.Y - rcTransformedImageGrid.Top;

            // Offsetting the translation by the new centre keeps the image from jumping when the
            // centre moves. The point under the pointer stays put.
            xfrmTranslate.X = ptClick.X - xfrmScale.CenterX;
            xfrmTranslate.Y = ptClick.Y - xfrmScale.CenterY;
        }


        private void image_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {

            Point ptClick = e.GetPosition(imageRoot);
            Point ptImageGridClick = e.GetPosition(imageGrid);
            
            
            MOUSE_MODE mode = MouseMode;
        }



        /// <summary>
        /// On right release, only the multi-point and angle measurement modes react: they drop the
        /// in-progress segment. Every other mode leaves the event unhandled.
        /// </summary>
        void image_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ModifierKeys modifiers = Keyboard.Modifiers;
            bool control = ((int)modifiers & (int)ModifierKeys.Control) == (int)ModifierKeys.Control;

            switch (MouseMode)
            {
                case MOUSE_MODE.MOUSE_MODE_NONE:
                    return;

                // Does the same work as CancelMultiMeasure, but also marks the event handled when
                // a measurement was actually cancelled.
                case MOUSE_MODE.MOUSE_MODE_MEASURE_MULTI:
                case MOUSE_MODE.MOUSE_MODE_MEASURE_ANGLE:
                    // CANCEL MULTI MEASURE
                    if (m_IsMultiMeasureTracking)
                    {
                        if (Measurements.Lines.Count > 0)
                        {
                            Measurements.Lines.Remove(Measurements.Lines.Last());
                        }
                        m_IsMultiMeasureTracking = false;
                        e.Handled = true;
                    }
                    break;
            }
        }




        /// <summary>
        /// Starts every left-button interaction. It stores the start positions and scale and stops
        /// any zoom or translate animation so it cannot overwrite the new values. Then it runs the
        /// mode-specific setup. Modes that break out of the switch, rather than return, finish by
        /// setting the pressed cursor.
        /// </summary>
        void image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TranslateTransform xfrmTranslate = translateTransform;
            ScaleTransform xfrmScale = scaleTransform;

            DisableZoomAnimation();
            DisableTranslateAnimation();

            // These are recorded even in MOUSE_MODE_NONE, before the switch returns. Later moves
            // always see fresh start points.
            m_StartImageGrid = e.GetPosition(imageGrid);
            m_StartImageRoot = e.GetPosition(imageRoot);
            m_StartZoomControl = e.GetPosition(this);
            m_ScaleStart = ZoomScale;

            Point ptClick = e.GetPosition(imageRoot);

            Point ptImageGridClick = e.GetPosition(imageGrid);

            // The click is mapped through the grid's LayoutTransform, so the scale centre accounts
            // for rotation applied through layout.
            Point ptTransformedImageGridClick = imageGrid.LayoutTransform.Transform(ptImageGridClick);

            Rect rcTransformedImageGrid = imageGrid.LayoutTransform.TransformBounds(new Rect(0, 0, imageGrid.ActualWidth, imageGrid.ActualHeight));
            switch (MouseMode)
            {
                case MOUSE_MODE.MOUSE_MODE_NONE:
                    return;

                case MOUSE_MODE.MOUSE_MODE_ZOOM:
                case MOUSE_MODE.MOUSE_MODE_PAN:
				case MOUSE_MODE.MOUSE_MODE_ZOOM_WINDOW:
                {
                    // A double-click toggles between scale 1 and scale 5, with 1000 as the
                    // duration argument. When it returns to 1, it also animates the translation
                    // back to the origin, so the image recentres.
                    if (e.ClickCount == 2)
                    {
                        DisableZoomAnimation();
                        DisableTranslateAnimation();

                        // An exact comparison: any scale other than exactly 1.0, such as 1.0001
                        // after a drag, counts as zoomed and resets to 1.
                        if (ZoomScale == 1.0)
                        {
                            AnimateZoomScale(5.0, 1000);
                        }
                        else
                        {
                            AnimateZoomScale(1.0, 1000);
                            // also move the imageControl to a center position
                            AnimateTranslate(0.0, 0.0, 1000);
                        }

                        e.Handled = true;
                        return;
                    }

                    // A single press re-anchors zoom at the click before any drag. Drag-zoom in
                    // image_MouseMove then scales around this point.
                    xfrmScale.CenterX = ptTransformedImageGridClick.X - rcTransformedImageGrid.Left;
                    xfrmScale.CenterY = ptTransformedImageGridClick.Y - rcTransformedImageGrid.Top;

                    xfrmTranslate.X = ptClick.X - xfrmScale.CenterX;
                    xfrmTranslate.Y = ptClick.Y - xfrmScale.CenterY;

                    // In zoom-window mode, a zero-size rubber-band rectangle is shown at the press
                    // point in control coordinates. Mouse moves grow it from there.
                    if (MouseMode == MOUSE_MODE.MOUSE_MODE_ZOOM_WINDOW)
                    {
                        rectZoomWindow.Margin = new Thickness(m_StartZoomControl.X, m_StartZoomControl.Y, 0, 0);
                        rectZoomWindow.Width = 0.0;
                        rectZoomWindow.Height = 0.0;
                        rectZoomWindow.Visibility = Visibility.Visible;
                    }

                    
                    e.Handled = true;
                    // Capturing the mouse is what enables the drag branches in image_MouseMove,
                    // which check imageGrid.IsMouseCaptured. Release happens in
                    // image_MouseLeftButtonUp.
                    imageGrid.CaptureMouse();
                    break;
                }

                case MOUSE_MODE.MOUSE_MODE_CONTRAST:
                {
                    // A double-click in contrast mode restores the default brightness and contrast
                    // and does not start a drag.
                    if (e.ClickCount == 2)
                    {
                        resetBrightnessAndContrast();
                        e.Handled=true;
                        return;
                    }
                    
                    e.Handled = true;
                    imageGrid.CaptureMouse();
				    break;
                }



                case MOUSE_MODE.MOUSE_MODE_SHARPEN:
                {

                    // A double-click in sharpen mode restores BlendWeight from the current user
                    // preference. If there are no profiles or no current preference, the weight is
                    // left unchanged.
                    if (e.ClickCount == 2)
                    {
                        if (UserProfiles != null)
                        {
                            UserTaskPreference profile = UserProfiles.CurrentPreference;
                            if (profile != null)
                            {
                                BlendWeight = profile.Sharpen;
                            }
                           
                        }
                        e.Handled=true;
                        return;
                    }

				    e.Handled = true;
                    imageGrid.CaptureMouse();
                    break;
                }

                case MOUSE_MODE.MOUSE_MODE_HIGHLIGHT:
                {
                    Point ptImageClick = e.GetPosition(imageGrid);
                    // Samples the pixel colour under the click. That colour is both the starting
                    // colour in the picker and the key for the highlight mapping.
                    Color color = GetPixelColor(imageSourceSmooth, imageSourceSharp, ptImageClick.X, ptImageClick.Y, true, false);

                    // drop into color dialog (pass in color)

					CustomColorPicker.CustomColorDialog dialog = new CustomColorPicker.CustomColorDialog();
                    dialog.SelectedColor = color;

                    Point ptMouse = e.GetPosition(zoomControl);
                    Point ptScreen = this.PointToScreen(ptMouse);

                    // The dialog is centred on the click's screen position: half its width and
                    // height are taken off the converted point.
                    dialog.Left = ptScreen.X - dialog.Width / 2.0; 
                    dialog.Top  = ptScreen.Y - dialog.Height / 2.0;
                
                    bool? result = dialog.ShowDialog();

					if (result ?? false)
                    {
                        // Only a confirmed dialog changes anything. The chosen colour is mapped
                        // against the sampled pixel's blue channel, then the lookup table is
                        // rebuilt and handed to the colourize effect so the display updates.
                        m_Highlight.HighlightMap.Add(new HighlightMapItem(dialog.SelectedColor, color.B));

                        m_Highlight.BuildHighlightLut();

                        colorizeEffect.SetLUTValues(m_Highlight.LutArray);
                    }
                    e.Handled = true;
                    break;
                }


                case MOUSE_MODE.MOUSE_MODE_NOTES:
                {
                    // In notes mode, a click adds a note only while inserting. The note's position
                    // is in imageGrid coordinates, so it stays tied to the image when zoom or pan
                    // change.
                    if (NotesMode == NOTES_MODE.NOTE_INSERT)
                    {
                        Point ptImageClick = e.GetPosition(this.imageGrid);
                        AddNoteItem(ptImageClick);

                        e.Handled = true;
                        return;
                    }
                    break;
                }

                case MOUSE_MODE.MOUSE_MODE_PAINTBRUSH:
                {
                    // The brush only captures the mouse here. The image change is announced on
                    // release.
                    e.Handled = true;
                    imageGrid.CaptureMouse();
                    break;
                }

                case MOUSE_MODE.MOUSE_MODE_DENSITY_HORIZ:
                case MOUSE_MODE.MOUSE_MODE_DENSITY_VERT:
                case MOUSE_MODE.MOUSE_MODE_DENSITY_LINE:
                {

                    if (MouseMode == MOUSE_MODE.MOUSE_MODE_DENSITY_HORIZ)
					{
                        // The image bounds are mapped to the tick canvas to find how many screen
                        // pixels one image pixel covers. A 1000-pixel-wide image shown 2000 pixels
                        // wide gives 2.0. At half size it gives 0.5.
                        GeneralTransform xfrm = imageGrid.TransformToVisual(canvasTicks);
                        Rect rect = xfrm.TransformBounds(new Rect(0, 0, CDRImage.Width, CDRImage.Height));

                        // The larger of the two axis ratios is used. AddData receives that value
                        // raised to at least 1.0, so the sample spacing never drops below one
                        // pixel. Across a full row it runs from column 0 to Width - 1 at the
                        // clicked row.
                        double screenPixelsPerImagePixel = Math.Max(rect.Width / CDRImage.Width, rect.Height / CDRImage.Height);

                        // set a hopeful pixel distance of etween sample points of (1. this would be a mistake
						// as if the image is zoomed out the line will be cast between samples
						// over sampling a small image can crash so do not allow this
                        profileData.AddData(Math.Max(screenPixelsPerImagePixel, 1.0), new Point(0, ptImageGridClick.Y), new Point(CDRImage.Width - 1, ptImageGridClick.Y), CDRImage.Height, CDRImage.Width);

                        // AddData only sets up the sample points. LoadPixels then reads the values
                        // along them from the smooth image source.
                        profileData.LoadPixels(imageSourceSmooth, this);

                        GeneralTransform xfrmProfile = imageGrid.TransformToVisual(canvasProfile);

                        Point ptProfileTL = xfrmProfile.Transform(new Point(ptImageGridClick.X, ptImageGridClick.Y));

                        // rotate/orient the profile on mouse up, but not mouse down (it's ugly on mouse down)
                        profilePositionInfo.Top = ptProfileTL.Y - profileData.ProfileHeight;
                        // The graph starts at the image's first column, wherever zoom and pan put it.
                        profilePositionInfo.Left = xfrmProfile.Transform(new Point(0, ptImageGridClick.Y)).X;

                        // A horizontal profile needs no rotation. Its top is raised by
                        // ProfileHeight so the graph sits just above the clicked row.
                        profilePositionInfo.RotateX = 0;
                        profilePositionInfo.RotateY = 0;
                        profilePositionInfo.Angle = 0;

					    e.Handled = true;
                        return;
                    }
					else
					if (MouseMode == MOUSE_MODE.MOUSE_MODE_DENSITY_VERT)
					{
                        GeneralTransform xfrm = imageGrid.TransformToVisual(canvasTicks);
                        Rect rect = xfrm.TransformBounds(new Rect(0, 0, CDRImage.Width, CDRImage.Height));

                        double screenPixelsPerImagePixel = Math.Max(rect.Width / CDRImage.Width, rect.Height / CDRImage.Height);

                        // The vertical case mirrors the horizontal one: it samples the clicked
                        // column from row 0 to Height - 1.
                        profileData.AddData(Math.Max(screenPixelsPerImagePixel, 1.0), new Point(ptImageGridClick.X, 0), new Point(ptImageGridClick.X, CDRImage.Height - 1), CDRImage.Height, CDRImage.Width);
                        profileData.LoadPixels(imageSourceSmooth, this);

                        GeneralTransform xfrmProfile = imageGrid.TransformToVisual(canvasProfile);

						Point ptProfileTR = xfrmProfile.Transform(new Point(ptImageGridClick.X, ptImageGridClick.Y));

                        // rotate/orient the profile on mouse up, but not mouse down (it's ugly on mouse down)

                        profilePositionInfo.RotateX = 0; 
                        profilePositionInfo.RotateY = 0; 
                        // Rotating by 90 degrees turns the graph to run down the column. Top is
                        // set to where row 0 falls on the profile canvas.
                        profilePositionInfo.Angle = 90;
                        profilePositionInfo.Top = xfrmProfile.Transform(new Point(ptImageGridClick.X, 0)).Y;
                        // Shifting Left by ProfileHeight makes up for the rotation, so the rotated
                        // graph lies beside the clicked column instead of on top of it.
                        profilePositionInfo.Left = ptProfileTR.X + profileData.ProfileHeight; 

                        e.Handled = true;
                        return;
                    }
                    else
					if (MouseMode == MOUSE_MODE.MOUSE_MODE_DENSITY_LINE)
					{
                        // A free line starts as a zero-length segment at the press point,
                        // converted to profile-canvas coordinates. Mouse moves stretch its end and
                        // rebuild the samples.
                        GeneralTransform xfrmProfile = imageGrid.TransformToVisual(canvasProfile);
                        
						Point ptProfileStart = xfrmProfile.Transform(new Point(m_StartImageGrid.X, m_StartImageGrid.Y));
                        profilePositionInfo.LineStartX = ptProfileStart.X;
                        profilePositionInfo.LineStartY = ptProfileStart.Y;

                        profilePositionInfo.LineEndX = ptProfileStart.X;
                        profilePositionInfo.LineEndY = ptProfileStart.Y;

                        e.Handled = true;
                        imageGrid.CaptureMouse();
                        return;
                    }
                }
                break;

                case MOUSE_MODE.MOUSE_MODE_MEASURE_CALIB:
				{
			        // Calibration clears any earlier lines and starts one zero-length line at the
			        // press point, using the uncalibrated scale MicronsPerPixel / 1000. A value of
			        // 100 gives 0.1 per pixel. The line is marked uncalibrated.
			        Measurements.Lines.Clear();
                    Measurements.Lines.Add(MeasurementLine.CreateMeasurementLine(m_StartImageGrid, m_StartImageGrid, CDRImage.MicronsPerPixel / 1000.0, false));
                    
                    e.Handled = true;
                    imageGrid.CaptureMouse();
                    break;
                }

                case MOUSE_MODE.MOUSE_MODE_MEASURE_SINGLE:
				{
			        Measurements.Lines.Clear();
                    // Single measurement uses the calibrated scale. The line is flagged as
                    // calibrated only when MicronsPerPixelCal differs from MicronsPerPixel, so an
                    // image never calibrated shows plain values.
                    Measurements.Lines.Add(MeasurementLine.CreateMeasurementLine(m_StartImageGrid, m_StartImageGrid, CDRImage.MicronsPerPixelCal / 1000.0, (CDRImage.MicronsPerPixelCal != CDRImage.MicronsPerPixel)));

                        e.Handled = true;
                    imageGrid.CaptureMouse();
                    break;
                }
                    
                case MOUSE_MODE.MOUSE_MODE_MEASURE_MULTI:
                case MOUSE_MODE.MOUSE_MODE_MEASURE_ANGLE:
                {
                    // The first click of a multi-point or angle measurement clears old lines and
                    // starts tracking. Later clicks keep the lines already made.
                    if (!m_IsMultiMeasureTracking)
                    {
                        Measurements.Lines.Clear();
                        m_IsMultiMeasureTracking = true;
                    }

                   
                    m_IsMultiMeasureTracking = true;

                    // Each click adds a new zero-length segment at the click. Mouse moves then
                    // drag the end of the last segment, so the lines form a chain of clicked
                    // points.
                    Measurements.Lines.Add(MeasurementLine.CreateMeasurementLine(m_StartImageGrid, m_StartImageGrid, CDRImage.MicronsPerPixelCal / 1000.0, (CDRImage.MicronsPerPixelCal != CDRImage.MicronsPerPixel)));

                    e.Handled = true;
                }
                break;
            }


            // Shows the mode's pressed cursor. image_MouseLeftButtonUp restores the normal cursor
            // when capture is released.
            setMouseModeCursor(MouseMode, true);
        }

        /// <summary>
        /// Ends a left-button interaction. Capture is always released first, whatever the mode.
        /// Then the mode-specific action is committed, and any mode not listed simply returns.
        /// </summary>
        void image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (imageGrid.IsMouseCaptured)
            {
                imageGrid.ReleaseMouseCapture();
                setMouseModeCursor(MouseMode, false);
            }

            switch (MouseMode)
            {
                default:
                    return;


                case MOUSE_MODE.MOUSE_MODE_CONTRAST:
                {
                    // Turns the current Contrast and Brightness into thresholds. Contrast 1.0 and
                    // Brightness 0 give centerPos 255 and brightPos 0. That gives lowThresh 0 and
                    // highThresh 255, which a 12-bit image scales to 0 and 4080.
                    int centerPos = (int)(255.0 * Contrast);
                    int brightPos = (int)((256.0 - centerPos) / 2.0 - 256.0 * Brightness);

                    short lowThresh = (short)((256.0 - centerPos) / 2.0 - brightPos);
                    short highThresh = (short)(centerPos + lowThresh);

                    int bitDepth = CDRImage.Depth;

                    // A 24-bit colour image is treated as 8 bits per channel, so its thresholds
                    // stay on the 0 to 255 scale.
                    if (bitDepth == 24)
                    {
                        bitDepth = 8;
                    }

                    // The scale-up factor is 2^depth / 256. It is 1 for 8 bits, 16 for 12 bits and
                    // 256 for 16 bits, which takes the 8-bit thresholds to the image's real value
                    // range.
                    int multiplyFactor = 1 << bitDepth;
                    int denom = 256;

                    int multiply = multiplyFactor / denom;

                    lowThresh *= (short)multiply;
                    highThresh *= (short)multiply;

                    CONTRAST_BRIGHTNESS_DATA data = new CONTRAST_BRIGHTNESS_DATA();

                    data.lowThresh = lowThresh;
                    data.highThresh = highThresh;

                    data.cpos = centerPos;
                    data.bpos = brightPos;

                    data.reset = false;

                    // The brightness and contrast result is recorded as a change item with reset
                    // false. The live adjustment made during the drag is stored as an applied
                    // operation.
                    AddChangeItem((short)PROCESS_OP.CONTRAST_BRIGHTNESS_OP, data);

                    e.Handled = true;
                    break;
                }


                case MOUSE_MODE.MOUSE_MODE_DENSITY_HORIZ:
                case MOUSE_MODE.MOUSE_MODE_DENSITY_VERT:
                case MOUSE_MODE.MOUSE_MODE_DENSITY_LINE:
                {

                    // A free density line clears its pointer on release. The horizontal and
                    // vertical profiles keep theirs.
                    if (MouseMode == MOUSE_MODE.MOUSE_MODE_DENSITY_LINE)
                    {
                        profilePositionInfo.ClearPointer();
                    }

                    // Determines whether to pop up message asking the user about writing hist file

                    int showHistMessage = 0;

                    // Reads a setting that says whether to offer saving the profile. If the
                    // settings file fails to load, the value is missing, or parsing throws,
                    // showHistMessage stays 0 and nothing is asked.
                    try
                    {

                        CDRXMLFile cdrXml = new CDRXMLFile();
                        if (cdrXml.LoadXMLSettings(CDRXMLFile.GetCDRSettingsFilePath()))
                        {
                            string sValue = cdrXml.GetSetting("Software\\Melretra Technologies, Inc.\\CDR\\Messages", "ShowHistogramMessage"); 
                            if (sValue != null)
                            {
                                showHistMessage = Int32.Parse(sValue);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        exception.ToString();
                    }

                    // Only a value of exactly 1 shows the Yes/No prompt. Any other number skips
                    // saving.
                    if (showHistMessage == 1)
                    {
                        MessageBoxResult results = MessageBox.Show(ZoomControlWPF.Properties.Resources.STR_CREATE_HIST_FILE_MESSAGE, ZoomControlWPF.Properties.Resources.STR_CREATE_HIST_FILE_MESSAGE, MessageBoxButton.YesNo);
                        if (results == MessageBoxResult.Yes)
                        {

                            // Create SaveFileDialog 
							System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
						
							// Set filter for file extension and default file extension 
						    dlg.FileName = "Density Profile";
						    // The save dialog suggests a .txt file with a default name, and its
						    // filter shows only text files.
						    dlg.DefaultExt = ".txt";
						    dlg.Filter = "Text documents (.txt)|*.txt";


							// Display SaveFileDialog by calling ShowDialog method 
							System.Windows.Forms.DialogResult result = dlg.ShowDialog();


							// Write the profile to the selected file 
							if (result == System.Windows.Forms.DialogResult.OK)
							{
								string filename = dlg.FileName;
                                Console.WriteLine("sPath = " + filename);


                                System.Windows.Media.PointCollection oPoints = profileData.ProfilePoints;
                                int pointCount = oPoints.Count();
                                // The writer is opened with append set to false, so a chosen file
                                // that already exists is overwritten.
                                System.IO.StreamWriter outputFile = new System.IO.StreamWriter(filename, false);
                                for (int i = 0; i < pointCount; i++)
                                {
                                    Point p = oPoints.ElementAt(i);

                                    // Each saved profile point is sampled again from the smooth
                                    // image. The written values are pixel colours, not the plotted
                                    // graph heights.
                                    Color color = GetPixelColor(imageSourceSmooth, p.X, p.Y, true, false);


                                    double dBrightness = 0;
                                    if (color.R == color.G && color.R == color.B)
                                    {
                                        dBrightness = color.R;
                                    }
                                    else
                                    {
                                        // Grey pixels are written out as their single channel
                                        // value. Coloured pixels are weighted with the RGB luma
                                        // weights.
                                        dBrightness = (color.R * 0.299) + (color.G * 0.587) + (color.B * 0.114);
                                    }
                                    // Each line is x,y,value, all rounded to whole numbers. A
                                    // colour pixel (100, 200, 50) gives 29.9 + 117.4 + 5.7 = 153,
                                    // and a grey pixel (80, 80, 80) gives 80.
                                    outputFile.WriteLine("{0},{1},{2}", Convert.ToInt32(p.X).ToString(), Convert.ToInt32(p.Y).ToString(), Convert.ToInt32(dBrightness).ToString());
                                }
                                outputFile.Close();
							}
                        }
                    }
					
					e.Handled = true;
                    return;
                }

                case MOUSE_MODE.MOUSE_MODE_PAINTBRUSH:
                    // The painted changes are announced once, on release, rather than on every
                    // move.
                    if (ImageChanged != null)
                    {
                        ImageChanged(this, CDRImage);
                    }
                    
                    e.Handled = true;
                    return;


                case MOUSE_MODE.MOUSE_MODE_ZOOM_WINDOW:
                {
                    // The rubber-band rectangle is in control coordinates. It is mapped back into
                    // imageGrid space so the zoom targets image content whatever the current zoom
                    // and pan.
                    GeneralTransform xfrm = this.TransformToVisual(imageGrid);
                    Rect rect = xfrm.TransformBounds(new Rect(rectZoomWindow.Margin.Left, rectZoomWindow.Margin.Top, rectZoomWindow.Width, rectZoomWindow.Height));

                    // Rotate values whose quarter-turn count is odd, such as 90 or 270, swap the
                    // image's axes. The rectangle's width and height are swapped to match.
                    bool swapped =  (((int)Rotate / 90)  & 1) == 1;

                    if (swapped)
                    {
                        double temp = rect.Width;
                        rect.Width = rect.Height;
                        rect.Height = temp;
                    }

                    // A click with no drag leaves a zero-size rectangle. That skips zooming but
                    // still hides the rubber band.
                    if (rect.Width > 0 && rect.Height > 0)
                    {
                        SetCurrentZoomRect(rect);
                    }

                    rectZoomWindow.Visibility = Visibility.Collapsed;
                    e.Handled = true;
                    return;
                }

                case MOUSE_MODE.MOUSE_MODE_MEASURE_CALIB:
                try
                {
                    // Lines.Last throws when the list is empty. The catch below absorbs this, and
                    // the event is still marked handled.
                    MeasurementLine line = Measurements.Lines.Last();
                    line.CalibratedMMPerPixel = 1.0;
                    // The drawn line's length times MicronsPerPixel / 1000, rounded to two
                    // decimals, is the default value shown in the input box.
                    double distUnCalInMicrons = line.Distance * CDRImage.MicronsPerPixel / 1000;
                    distUnCalInMicrons = Math.Round(distUnCalInMicrons, 2);

                    InputBox dialog = new InputBox(
                        ZoomControlWPF.Properties.Resources.STR_CALIBRATE_DIALOG_TITLE,
                        ZoomControlWPF.Properties.Resources.STR_CALIBRATE_DIALOG_PROMPT,
                        distUnCalInMicrons);

                    // Setting the owner ties the input dialog to this control's window.
                    InteropHelpers.SetWindowOwnerToVisual(dialog, this);

                    bool? result = dialog.ShowDialog();

                    if ((result ?? false))
                    {
                        // The new scale divides the entered length by the line's length in image
                        // pixels. Entering 10 for a 200-pixel line gives 0.05 per pixel, which is
                        // stored as MicronsPerPixelCal 50.
                        double newScale = dialog.ResultDouble / line.Distance;  //mm per pixel

                        line.CalibratedMMPerPixel = newScale;
                        line.IsCalibrated = true;

                        // set up scaling to calibrated mode
                        CDRImage.MicronsPerPixelCal = (short)Math.Round(newScale * 1000);


					    if (ImageChanged != null)
					    {
						    ImageChanged(this, CDRImage);
					    }
                        
                        Measurements.RecomputeTotalDistance();
                        CreateGridLines();

                        // After a calibration is accepted, the control switches to single
                        // measurement, so the next drag measures with the new scale.
                        MouseMode = MOUSE_MODE.MOUSE_MODE_MEASURE_SINGLE;
                        
                        MessageBox.Show(ZoomControlWPF.Properties.Resources.STR_CALIBRATE_DONE_MESSAGE);
                    }
                    else
                    {
                        // Cancelling the dialog removes the calibration line, and no scale is
                        // changed.
                        Measurements.Clear();
                    }
                }
                catch (Exception exception)
                {
                    exception.ToString();
                }

                    e.Handled = true;
                    return;
            }
        }




        /// <summary>
        /// Handles every pointer move. Most modes act only while imageGrid holds capture, and they
        /// use deltas from the start points stored on the press. Several modes reset those points
        /// after each step, so the change is applied step by step instead of adding up again.
        /// </summary>
        void image_MouseMove(object sender, MouseEventArgs e)
        {

            TranslateTransform xfrmTranslate = translateTransform;

            Point ptGrid = e.GetPosition(imageGrid);
            Point ptRoot = e.GetPosition(imageRoot);
            Point ptControl = e.GetPosition(this);

            // Both vectors are start minus current. Moving the pointer up or left gives positive
            // components.
            Vector vecRoot = m_StartImageRoot - ptRoot;
            Vector vecControl = m_StartZoomControl - ptControl;

            switch (MouseMode)
            {
                default:
                    return;


                case MOUSE_MODE.MOUSE_MODE_ZOOM:
                    if (imageGrid.IsMouseCaptured)
                    {
                        // The drag zoom is absolute from the press. Moving up by half the
                        // control's height adds 5 to the start scale, and the result is kept
                        // between 0.2 and 30.
                        double nScale = m_ScaleStart + 10.0 * (vecControl.Y / this.ActualHeight);

                        nScale = Math.Min(nScale, 30.0);
                        nScale = Math.Max(nScale, 0.2);

                        // Changes of 0.1 or less from the start scale are ignored. A small shake
                        // of the hand on the press will not zoom.
                        if (Math.Abs(nScale - m_ScaleStart) > 0.1)
                        {
                            DisableZoomAnimation();
                            ZoomScale = nScale;
                        }
                    }
                    e.Handled = true;
                    return;


                case MOUSE_MODE.MOUSE_MODE_ZOOM_WINDOW:
                {
					if (imageGrid.IsMouseCaptured)
                    {
                        // The rectangle's size is the absolute drag distance, so dragging in any
                        // direction from the start corner works.
                        double xWidth = Math.Abs(vecControl.X);
						double yWidth = Math.Abs(vecControl.Y);
						
						// re-locate the displayed rectangle so it draws nicely from start corner to end gridpoint
						Thickness mgn = new Thickness(m_StartZoomControl.X, m_StartZoomControl.Y, 0, 0);

						// When the drag goes left or up, the rectangle's top-left corner moves to
						// the pointer, not below zero. The pointer's corner becomes the margin
						// origin.
						if (m_StartZoomControl.X > ptControl.X)
						{
							mgn.Left = Math.Max(0, ptControl.X);
						}
						if (m_StartZoomControl.Y > ptControl.Y)
						{
							mgn.Top = Math.Max(0, ptControl.Y);
						}

                        rectZoomWindow.Margin = mgn;

						// Create rectangle for display on screen
                        if (rectZoomWindow.Margin.Left + xWidth > ActualWidth)
						{
							// Width and height are cut back so the rectangle does not pass the
							// control's right or bottom edge.
							xWidth = ActualWidth - rectZoomWindow.Margin.Left;
						}
                        if (rectZoomWindow.Margin.Top + yWidth > ActualHeight)
						{
							yWidth = ActualHeight - rectZoomWindow.Margin.Top;
						}

						// set it in the control
						rectZoomWindow.Width = xWidth;
						rectZoomWindow.Height = yWidth;
                    }
                    e.Handled = true;
                    return;
                }


                // set brightness
                // set contrast
                case MOUSE_MODE.MOUSE_MODE_CONTRAST:
                    if (imageGrid.IsMouseCaptured)
                    {
					
					    try
                        {
                            double newBrightness = Brightness;
                            double newContrast = Contrast;

						    // Moving right raises contrast and moving left lowers it. A full
						    // control width of travel changes contrast by 1, kept between 0 and 2.
						    newContrast -= 1.0 * (vecControl.X / this.ActualWidth);
						    newContrast = Math.Max(newContrast, 0.0);
						    newContrast = Math.Min(newContrast, 2.0);

						    // Brightness drops by half of any contrast increase, which holds the
						    // visible midpoint steady. Moving up by the full height then adds 1,
						    // kept between -1.5 and 1.5. With width 1000, a 100-pixel move right
						    // gives contrast +0.1 and brightness -0.05.
						    newBrightness += ((Contrast - newContrast) / 2);

						    newBrightness += 1.0 * (vecControl.Y / this.ActualHeight);
						    newBrightness = Math.Max(newBrightness, -1.5);
						    newBrightness = Math.Min(newBrightness, 1.5);


						    Brightness = newBrightness;
						    Contrast = newContrast;

						    // offset to the current mouse position
						    m_StartImageRoot = e.GetPosition(imageRoot);
						    // Resetting the start points makes the next move add only its own
						    // step, so contrast and brightness are not counted twice.
						    m_StartZoomControl = e.GetPosition(this);
                        }
					    catch (Exception)
					    {
                            break;
					    }

                    }
                    e.Handled = true;
                    return;


                case MOUSE_MODE.MOUSE_MODE_PAN:
                    if (imageGrid.IsMouseCaptured)
                    {
                        // Subtracting the start-minus-current vector moves the translation by the
                        // pointer's travel in imageRoot coordinates. The image follows the
                        // pointer.
                        double nX = xfrmTranslate.X - vecRoot.X;
                        double nY = xfrmTranslate.Y - vecRoot.Y;

                        DisableTranslateAnimation();

                        xfrmTranslate.X = nX;
                        xfrmTranslate.Y = nY;

                        // The start point is reset after each step, so the next move pans only by
                        // its own distance.
                        m_StartImageRoot = e.GetPosition(imageRoot);
                    }
                    e.Handled = true;
                    return;


                case MOUSE_MODE.MOUSE_MODE_SHARPEN:
                    if (imageGrid.IsMouseCaptured)
                    {
                        // Moving up raises the blend weight by 2 per control height, and moving
                        // down lowers it. The weight is kept between 0 and 1, and the start is
                        // reset after each step.
                        double bw = BlendWeight + 2.0 * (vecRoot.Y / this.ActualHeight);

                        bw = Math.Min(bw, 1.0d);
                        bw = Math.Max(bw, 0.0d);

                        BlendWeight = bw;

                        // offset to the current mouse position
						m_StartImageRoot = e.GetPosition(imageRoot);
                    }
                    e.Handled = true;
                    return;

                case MOUSE_MODE.MOUSE_MODE_NONE:
                {
                    // With no interaction mode, moves report the pixel position and colour under
                    // the pointer through MeasurePixelEvent.
                    Color color = GetPixelColor(imageSourceSmooth, imageSourceSharp, ptGrid.X, ptGrid.Y, true, false);
                    if (MeasurePixelEvent != null)
                    {
                        MeasurePixelEvent(this, ptGrid.X, ptGrid.Y, color);
                    }

                    // Leaving the event unhandled lets other handlers on the route see ordinary
                    // moves.
                    e.Handled = false;
                }
                break;


                // move the flashlight around based on where the mouse moves inside the image
                case MOUSE_MODE.MOUSE_MODE_FLASHLIGHT:
			    try
			    {
                    // The flashlight stays where it is while the context menu is showing, or while
                    // FlashlightSuspended is set.
                    if (this.ContextMenu.IsVisible)
                    {
                        break;
                    }

                    if (FlashlightSuspended)
                    {
                        break;
                    }

                    Point ptFlash = e.GetPosition(imageGrid);
                    
                    double flashWid = flashControl.Width; // 45 is diameter
                    double flashHt = flashControl.Height;

                    Point ptFlashCenter = new Point(flashWid / 2, flashHt / 2);

                    Point ptShifted = new Point(ptFlash.X - ptFlashCenter.X, ptFlash.Y - ptFlashCenter.Y);

                    // The margin puts the flashlight's centre, not its top-left corner, under the
                    // pointer in imageGrid coordinates.
                    flashControl.Margin = new Thickness(ptShifted.X, ptShifted.Y, 0, 0);

                    // VisualShift receives the same offset as the margin, so the flashlight's view
                    // lines up with where it is drawn.
                    flashControl.VisualShift = ptShifted;

                }
			    catch (Exception)
			    {
				    // avoid failure on resize
			    }
			    e.Handled = true;
                return;


                case MOUSE_MODE.MOUSE_MODE_PAINTBRUSH:
                    e.Handled = true;
                    return;


                case MOUSE_MODE.MOUSE_MODE_DENSITY_LINE:
				    if (imageGrid.IsMouseCaptured)
				    {

                        // While dragging a free density line, the end point follows the pointer on
                        // the profile canvas. The samples are rebuilt from the press point to the
                        // pointer.
                        GeneralTransform xfrmProfile = imageGrid.TransformToVisual(canvasProfile);
                        Point ptProfile = xfrmProfile.Transform(new Point(ptGrid.X, ptGrid.Y));

                        profilePositionInfo.LineEndX = ptProfile.X;
                        profilePositionInfo.LineEndY = ptProfile.Y;

                        GeneralTransform xfrm = imageGrid.TransformToVisual(canvasTicks);
                        Rect rect = xfrm.TransformBounds(new Rect(0, 0, CDRImage.Width, CDRImage.Height));

                        double screenPixelsPerImagePixel = Math.Max(rect.Width / CDRImage.Width, rect.Height / CDRImage.Height);

                        // the sample distance must not be less than one pixel
                        profileData.AddData(Math.Max(screenPixelsPerImagePixel, 1.0), m_StartImageGrid, ptGrid, CDRImage.Height, CDRImage.Width);
                        // The pixels are loaded again on every move, so the graph tracks the line
                        // as it is dragged.
                        profileData.LoadPixels(imageSourceSmooth, this);


                        // rotate/orient the profile

                        profilePositionInfo.RotateX = 0;
                        // With Top raised by ProfileHeight, a rotation origin of (0,
                        // ProfileHeight) is the line's start point. The graph turns around where
                        // the drag began.
                        profilePositionInfo.RotateY = profileData.ProfileHeight;

                        // The angle of the screen-space segment is turned into degrees. Equal
                        // rises in x and y give atan2 of about 0.785, which is 45 degrees, so the
                        // graph tilts along the line.
                        double deg = 57.29577951308232 * Math.Atan2(profilePositionInfo.LineEndY - profilePositionInfo.LineStartY, profilePositionInfo.LineEndX - profilePositionInfo.LineStartX);  // convert to degrees
                        profilePositionInfo.Angle = deg;
                        profilePositionInfo.Left = profilePositionInfo.LineStartX;
                        profilePositionInfo.Top = profilePositionInfo.LineStartY - profileData.ProfileHeight;

                        e.Handled = true;
                    }
                    return;

                case MOUSE_MODE.MOUSE_MODE_MEASURE_CALIB:
                case MOUSE_MODE.MOUSE_MODE_MEASURE_SINGLE:

                    // Calibration and single measurement have only one line. Moving its end point
                    // re-measures the distance live.
                    if (imageGrid.IsMouseCaptured)
                    {
                        if (Measurements.Lines.Count >= 1)
                        {
                            MeasurementLine line = Measurements.Lines[0];
                            line.EndPoint = ptGrid;
                            Measurements.RecomputeTotalDistance();
                        }
                        e.Handled = true;
                        return;
                    }
                    break;

                case MOUSE_MODE.MOUSE_MODE_MEASURE_MULTI:
                case MOUSE_MODE.MOUSE_MODE_MEASURE_ANGLE:
                    // Multi-point tracking does not depend on capture. The last segment follows
                    // the pointer from its anchor until the next click fixes it.
                    if (m_IsMultiMeasureTracking)
                    {
                        if (Measurements.Lines.Count > 0)
                        {
                            MeasurementLine line = Measurements.Lines.Last();
                            line.EndPoint = ptGrid;
                            Measurements.RecomputeTotalDistance();
                        }
                        e.Handled = true;
                    }
                    break;
            }
        }


        /// <summary>
        /// The wheel zooms around the pointer: it re-anchors the scale centre and translation as a
        /// left press does, then multiplies or divides the scale. It does nothing when no mouse
        /// mode is active.
        /// </summary>
        void image_MouseWheel(object sender, MouseWheelEventArgs e)
        {
			// ignore zooming if map is inactive 
			if (MouseMode == MOUSE_MODE.MOUSE_MODE_NONE)
            {
			    return;
            }

            Point ptControl = e.GetPosition(imageRoot);
            Point ptImageClick = e.GetPosition(imageGrid);
            
            Point ptTransformedImageGridClick = imageGrid.LayoutTransform.Transform(ptImageClick);

            Rect rcTransformedImageGrid = imageGrid.LayoutTransform.TransformBounds(new Rect(0, 0, imageGrid.ActualWidth, imageGrid.ActualHeight));

            TranslateTransform xfrmTranslate = translateTransform;
            ScaleTransform xfrmScale = scaleTransform;

            // Re-anchoring before the scale changes keeps the image point under the pointer in
            // place while the zoom changes.
            xfrmScale.CenterX = ptTransformedImageGridClick.X - rcTransformedImageGrid.Left;
            xfrmScale.CenterY = ptTransformedImageGridClick.Y - rcTransformedImageGrid.Top;

            xfrmTranslate.X = ptControl.X - xfrmScale.CenterX;
            xfrmTranslate.Y = ptControl.Y - xfrmScale.CenterY;

            DisableZoomAnimation();

            // Delta < 0 zoom out
            // Delta > 0 zoom in 
            double nMult = 1.5;

            // Each notch up multiplies the scale by 1.5 and each notch down divides by it, so 2.0
            // becomes 3.0 or about 1.33. A Delta of 0 leaves the scale as it is.
            double nScale = ZoomScale;
            if (e.Delta < 0)
            {
                nScale /= nMult;
            }
            else
            if (e.Delta > 0)
            {
                nScale *= nMult;
            }


            ZoomScale = nScale;
        

            e.Handled = true;
        }



		//******** CONTEXT MENUS ************
		void SkyWriterContextMenu_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				// The command parameter picks the action: "Erase" clears the annotations and
				// "Color" changes the annotation colour. Any other text does nothing. Errors are
				// only written to debug output.
				if ((string)e.Parameter == "Erase")
				{
					EraseAnnotationsPicture();
				}

				if ((string)e.Parameter == "Color")
				{
                    SkyWriterColor();
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// The annotation menu commands are always enabled.
		/// </summary>
		void SkyWriterContextMenu_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}


		void MouseMode_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				// The command parameter must be a MOUSE_MODE value. Anything else fails the cast,
				// and the error goes to debug output without changing the mode.
				MouseMode = (MOUSE_MODE)e.Parameter;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Mouse-mode commands are always enabled.
		/// </summary>
		void MouseMode_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}
	}


}
