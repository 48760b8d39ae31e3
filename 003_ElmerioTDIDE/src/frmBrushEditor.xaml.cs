/*
 * A WPF window for editing one brush, which can be a linear gradient, a radial gradient or a solid
 * colour. It loads the brush from the XAML text in App.BrushValue, shows it live in the
 * frColorTest preview, and on OK writes it back to XAML and sends it to the IDE window. The brush
 * type, the live brush and the gradient geometry fields are shared by all the event handlers. The
 * three mode-switch methods rebuild mBrush from those fields and from the gradient stops kept in
 * the lbStops list, so that list is the lasting store of the stops. When code writes to the ARGB
 * text boxes or the Transparent check box, mRGBChangedByCode is set so the change handlers do not
 * react to those writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.Xml;
using System.Globalization;

namespace Elmerio.TD.IDE
{
    public partial class frmBrushEditor : Window
    {
        /// <summary>
        /// Chooses which branch each handler runs and which concrete type mBrush has; the handlers
        /// cast mBrush to the type that matches the current value.
        /// </summary>
        private enum BrushType { LinearGradient, RadialGradient, Solid };

        /// <summary>
        /// Written as the Name attribute on save and then turned into x:Key. On load it is replaced
        /// by the root element's Name attribute, which becomes an empty string if that attribute is
        /// missing.
        /// </summary>
        private string mBrushName = "Unnamed";
        /// <summary>
        /// Starts as LinearGradient, the enum's first member, which matches the LinearGradientBrush
        /// that mBrush starts with.
        /// </summary>
        private BrushType mBrushType;
        /// <summary>
        /// This is the brush the preview shows. Every mode switch swaps in a new instance, so no
        /// reference to an older brush stays current.
        /// </summary>
        private Brush mBrush = new LinearGradientBrush();
        /// <summary>
        /// The list entry that colour edits go to. It is null when nothing is selected, after a
        /// remove, and in solid mode after an add.
        /// </summary>
        private GradientStopListEntry mCurrentGradient;
        /// <summary>
        /// Uses unit-square coordinates relative to the preview: (0,0) is top-left and (1,1) is
        /// bottom-right. In linear mode the gradient line turns around this point; in radial mode
        /// it is the GradientOrigin.
        /// </summary>
        private Point mGradientCenter = new Point(0.5, 0.5);
        /// <summary>
        /// In degrees, taken from sliderX in linear mode. It is not read back from loaded XAML.
        /// </summary>
        private double mGradientAngle = 0;
        /// <summary>
        /// The radial radii, fed by sliderX and sliderY; sliderX is capped at 1.0 in radial mode.
        /// </summary>
        private double mGradientRadiusX = 0.5;
        private double mGradientRadiusY = 0.5;
        /// <summary>
        /// The defaults give a horizontal line through the middle, running left to right. These are
        /// the same points CalcLinearStartStop produces for angle 0 around (0.5, 0.5).
        /// </summary>
        private Point mGradientStart = new Point(0, 0.5);
        private Point mGradientEnd = new Point(1.0, 0.5);
        /// <summary>
        /// Kept apart from mBrush so that leaving solid mode and coming back restores the last
        /// solid colour.
        /// </summary>
        private Color mSolidColor = Colors.White;
        /// <summary>
        /// While this is true, ARGBColorChanged and chkTransparent_Unchecked return at once. This
        /// lets code fill the boxes or untick Transparent without those writes being applied to the
        /// brush again.
        /// </summary>
        private bool mRGBChangedByCode = false;

        /// <summary>
        /// The XAML controls must exist before any field is pushed into them, so
        /// InitializeComponent runs first.
        /// </summary>
        public frmBrushEditor()
        {
            InitializeComponent();

            // An empty App.BrushValue means a new brush. It then stays in the default linear mode
            // with no stops.
            if (App.BrushValue != "")
            {
                // Initialize from existing brush data
                InitializeBrushData(App.BrushValue);
            }
            else
            {
                // Initialize from scratch
                // - calculate gradient line
                CalculateLinearGradientLine();

                // In the loading branch, the mode switch at the end of InitializeBrushData sets
                // the preview background instead.
                frColorTest.Background = mBrush;
            }
        }

        /// <summary>
        /// Samples the screen pixel under the mouse. The position relative to this window is turned
        /// into screen coordinates before the pixel is read.
        /// </summary>
        private void SelectColor_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Get the coordinates of the mouse event
            Point mousePosition = Mouse.GetPosition(this);
            // Convert them to screen coordinates
            Point topLeftPosition = this.PointToScreen(mousePosition);
            // Get the pixel at that position
            System.Drawing.Color win32Color = Win32API.GetPixelAt((int)topLeftPosition.X, (int)topLeftPosition.Y);
            // The pixel comes back as a System.Drawing.Color, and its four channels are copied
            // into a WPF Color.
            Color pixelColor = Color.FromArgb(win32Color.A, win32Color.R, win32Color.G, win32Color.B);

            // Set the ARGB fields
            SetARGBValues(pixelColor);

            // If we have a gradient, set its color
            if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
            {
                // With no stop selected the brush is left alone, but the text boxes still show the
                // picked colour.
                if (mCurrentGradient != null) mCurrentGradient.SetColor(pixelColor);
            }
            else if (mBrushType == BrushType.Solid)
            {
                mSolidColor = pixelColor;
                (mBrush as SolidColorBrush).Color = pixelColor;
            }
            

            // Set the Transparent checkbox to unchecked, keeping the picked colour
            mRGBChangedByCode = true;
            // With the flag set, the Unchecked handler returns early instead of resetting the
            // colour to white.
            chkTransparent.IsChecked = false;
            mRGBChangedByCode = false;
        }

        /// <summary>
        /// One handler serves all four channel boxes; the sender tells which channel was edited.
        /// </summary>
        private void ARGBColorChanged(object sender, TextChangedEventArgs e)
        {
            // Returns for writes made by SetARGBValues or ClearARGBValues, so filling the boxes
            // does not feed back into the brush.
            if (mRGBChangedByCode) return;

            // Make sure it's a valid byte
            byte newValue;
            // Color is a struct, so updatedColor is a copy. One channel is changed on the copy,
            // then the whole colour is written back.
            Color updatedColor = Colors.White;

            // TryParse into a byte fails on empty text, non-digits or values above 255. Such edits
            // are ignored until the box holds a valid byte.
            if (Byte.TryParse((sender as TextBox).Text, out newValue))
            {
                if ((newValue >= 0) && (newValue <= 255))
                {
                    // Set the Transparent checkbox to unchecked, keeping the typed value
                    mRGBChangedByCode = true;
                    chkTransparent.IsChecked = false;
                    mRGBChangedByCode = false;

                    // Set the currently selected gradient stop's color
                    if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
                    {
                        // With no stop selected there is no target colour, so the edit is dropped.
                        if (mCurrentGradient != null) updatedColor = mCurrentGradient.Gradient.Color;
                        else return;
                    }
                    else if (mBrushType == BrushType.Solid) updatedColor = mSolidColor;

                    // Only the edited channel changes. For example, a stop at #FF102030 with 128
                    // typed into R becomes #FF802030.
                    if (sender == txtColorA) updatedColor.A = newValue;
                    else if (sender == txtColorR) updatedColor.R = newValue;
                    else if (sender == txtColorG) updatedColor.G = newValue;
                    else if (sender == txtColorB) updatedColor.B = newValue;

                    // Solid mode updates both the stored colour and the live brush. Gradient modes
                    // hand the new colour to the selected entry.
                    if (mBrushType == BrushType.Solid)
                    {
                        mSolidColor = updatedColor;
                        (mBrush as SolidColorBrush).Color = updatedColor;
                    }
                    else mCurrentGradient.SetColor(updatedColor);

                }
            }
        }

        /// <summary>
        /// The same slider means the angle in degrees in linear mode and the X radius in radial
        /// mode; in solid mode it does nothing.
        /// </summary>
        private void sliderX_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (mBrushType == BrushType.LinearGradient)
            {
                mGradientAngle = e.NewValue;
                // Recomputes both end points around the current centre, so the preview turns at
                // once.
                CalculateLinearGradientLine();
            }
            else if (mBrushType == BrushType.RadialGradient)
            {
                mGradientRadiusX = e.NewValue;
                (mBrush as RadialGradientBrush).RadiusX = mGradientRadiusX;
            }
        }

        /// <summary>
        /// This slider is only shown in radial mode, where mBrush is a RadialGradientBrush.
        /// </summary>
        private void sliderY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            mGradientRadiusY = e.NewValue;
            (mBrush as RadialGradientBrush).RadiusY = mGradientRadiusY;
        }

        /// <summary>
        /// The new stop becomes the target for colour edits even though the list box selection does
        /// not move to it. In solid mode AddGradientStop returns null, which clears the target.
        /// </summary>
        private void btnAddGradient_Click(object sender, RoutedEventArgs e)
        {
            mCurrentGradient = AddGradientStop();
        }

        private void lbStops_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection gives null here, and the boxes are then emptied rather than left
            // showing an old colour.
            mCurrentGradient = (sender as ListBox).SelectedItem as GradientStopListEntry;

            if (mCurrentGradient != null) SetARGBValues(mCurrentGradient.Gradient.Color);
            else ClearARGBValues();
        }

        private void btnRemoveGradient_Click(object sender, RoutedEventArgs e)
        {
            RemoveGradientStop();
        }

        /// <summary>
        /// The brush is sent before the window closes, while its window handle, used as the message
        /// source, still exists.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Save and send, via IPC to the IDE, changes if any
            SaveChanges();

            // Close the form
            this.Close();
        }

        /// <summary>
        /// Nothing is sent, so the IDE keeps the brush it had.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Close the form without saving
            this.Close();
        }

        /// <summary>
        /// Maps the click to a fraction of the preview size, rounded to two decimals. For example,
        /// a click at (60, 30) in a 120×60 frame gives (0.5, 0.5).
        /// </summary>
        private void frColorTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Set the new center of the gradient to the new point clicked
            Point newCenter = e.GetPosition(frColorTest);
            mGradientCenter.X = Math.Round(newCenter.X / frColorTest.Width, 2);
            mGradientCenter.Y = Math.Round(newCenter.Y / frColorTest.Height, 2);

            // In linear mode the centre is the point the gradient line turns around; in radial
            // mode it is the GradientOrigin that the preview shows and the save writes out.
            if (mBrushType == BrushType.LinearGradient)
            {
                // The gradient line is rebuilt from the kept angle around the new centre.
                CalculateLinearGradientLine();
            }
            else if (mBrushType == BrushType.RadialGradient)
            {
                (mBrush as RadialGradientBrush).GradientOrigin = mGradientCenter;
            }
        }

        /// <summary>
        /// Each radio button's Checked handler swaps in a brush of the matching type.
        /// </summary>
        private void rbStyleRadial_Checked(object sender, RoutedEventArgs e)
        {
            SwitchToRadialGradientMode();
        }

        private void rbStyleLinear_Checked(object sender, RoutedEventArgs e)
        {
            // The test skips the switch while the button is not yet initialized, as when Checked
            // is raised while the window's XAML is still being loaded.
            if ((sender as RadioButton).IsInitialized) SwitchToLinearGradientMode();
        }

        private void rbStyleSolid_Checked(object sender, RoutedEventArgs e)
        {
            SwitchToSolidMode();
        }

        /// <summary>
        /// The slider value is divided by ten, so 7.5 gives an opacity of 0.75.
        /// </summary>
        private void sliderOpacity_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            SetOpacity(e.NewValue / 10.0);
        }

        /// <summary>
        /// Colors.Transparent is #00FFFFFF, so the boxes show A=0 and R=G=B=255.
        /// </summary>
        private void chkTransparent_Checked(object sender, RoutedEventArgs e)
        {
            // Set the color to transparent
            SetARGBValues(Colors.Transparent);

            // Set the currently selected gradient stop's color
            if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
            {
                // As with the other colour sources, no selected stop means the gradient is not
                // touched.
                if (mCurrentGradient != null) mCurrentGradient.SetColor(Colors.Transparent);
            }
            else if (mBrushType == BrushType.Solid)
            {
                mSolidColor = Colors.Transparent;
                (mBrush as SolidColorBrush).Color = Colors.Transparent;
            }
        }

        /// <summary>
        /// Unticking by hand resets the target to opaque white.
        /// </summary>
        private void chkTransparent_Unchecked(object sender, RoutedEventArgs e)
        {
            // A picked or typed colour unchecks the box by code and stays
            if (mRGBChangedByCode) return;

            // Set the color to white
            SetARGBValues(Colors.White);

            // Set the currently selected gradient stop's color
            if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
            {
                if (mCurrentGradient != null) mCurrentGradient.SetColor(Colors.White);
            }
            else if (mBrushType == BrushType.Solid)
            {
                mSolidColor = Colors.White;
                (mBrush as SolidColorBrush).Color = Colors.White;
            }
        }
   #region Helpers
 
        /// <summary>
        /// Loads a brush from XAML text: the first element picks the mode and its attributes and
        /// child GradientStop elements fill the fields. Any parse failure is caught below,
        /// fields set before the failure keep their new values and the editor opens in linear mode.
        /// </summary>
        private void InitializeBrushData(string xaml)
        {
            // Declared outside the try so the reference can be dropped after either outcome.
            XmlDocument xDoc;

            try
            {
                xDoc = new XmlDocument();
                // With no resolver, no external DTDs or entities are fetched while the text is
                // parsed.
                xDoc.XmlResolver = null;
                
                // Replace out/edit any keys
                // Can't be done in resources at the moment 
                xaml=xaml.Replace("x:Key=","Name=");
                // The x:Key to Name swap just above lets the text parse without a declaration for
                // the x prefix, which LoadXml would reject. ConvertBrushToXaml reverses the swap.
                xDoc.LoadXml(xaml);

                
                // If the text starts with an XML declaration or comment, FirstChild is not an
                // element. The cast then gives null, and reading element.Name throws into the
                // catch below.
                XmlElement element = xDoc.FirstChild as XmlElement;

                // Set the brush type & get properties
                if (element.Name == "RadialGradientBrush")
                {
                    // A root element that is none of the three brush names leaves all fields as
                    // they were and returns before any mode switch.
                    mBrushType = BrushType.RadialGradient;
                }

                else if (element.Name == "LinearGradientBrush")
                {
                    mBrushType = BrushType.LinearGradient;
                }

                else if (element.Name == "SolidColorBrush")
                {
                    mBrushType = BrushType.Solid;
                }
                else return;

                // Get attributes & children, depending on brush type
                string strValue = element.GetAttribute("Opacity");
                // Opacity is stored as 0.0-1.0 and the slider runs 0-10, e.g. "0.35" becomes 3.5.
                // This fires sliderOpacity_ValueChanged on the current brush, which the mode switch at
                // the end replaces with one built from the slider value.
                if (strValue != "") sliderOpacity.Value = Double.Parse(strValue, CultureInfo.InvariantCulture) * 10.0;

                
                // Scratch variables reused for every GradientStop child.
                GradientStopListEntry newGradient;
                GradientStop newStop;
                byte R, G, B, A;
                string strOffset;

                // Only the attributes that belong to the chosen brush type are read. Missing
                // attributes come back as empty strings and keep the field defaults.
                if (mBrushType == BrushType.LinearGradient)
                {
                    // Only the start and end points are read. mGradientAngle stays as it is, so
                    // the loaded line is kept until the angle slider moves or the preview is
                    // clicked.
                    strValue = element.GetAttribute("StartPoint");
                    if (strValue != "")
                    {
                        // A point is split at its first comma and read with invariant culture, so
                        // "0,0.5" gives X=0 and Y=0.5. Text with no comma makes Substring throw,
                        // which the catch reports.
                        mGradientStart.X = Double.Parse(strValue.Substring(0, strValue.IndexOf(",")), CultureInfo.InvariantCulture);
                        mGradientStart.Y = Double.Parse(strValue.Substring(strValue.IndexOf(",") + 1), CultureInfo.InvariantCulture);
                    }

                    strValue = element.GetAttribute("EndPoint");
                    if (strValue != "")
                    {
                        mGradientEnd.X = Double.Parse(strValue.Substring(0, strValue.IndexOf(",")), CultureInfo.InvariantCulture);
                        mGradientEnd.Y = Double.Parse(strValue.Substring(strValue.IndexOf(",") + 1), CultureInfo.InvariantCulture);
                    }
                   
                }
                else if (mBrushType == BrushType.RadialGradient)
                {
                    // The origin is stored in mGradientCenter, which radial mode uses as the
                    // GradientOrigin.
                    strValue = element.GetAttribute("GradientOrigin");
                    if (strValue != "")
                    {
                        mGradientCenter.X = Double.Parse(strValue.Substring(0, strValue.IndexOf(",")), CultureInfo.InvariantCulture);
                        mGradientCenter.Y = Double.Parse(strValue.Substring(strValue.IndexOf(",") + 1), CultureInfo.InvariantCulture);
                    }

                    strValue = element.GetAttribute("RadiusX");
                    // Radii are plain numbers read with invariant culture.
                    if (strValue != "") mGradientRadiusX = Double.Parse(strValue, CultureInfo.InvariantCulture);

                    strValue = element.GetAttribute("RadiusY");
                    if (strValue != "") mGradientRadiusY = Double.Parse(strValue, CultureInfo.InvariantCulture);

                 
                }
                else if (mBrushType == BrushType.Solid)
                {
                    // A leading # means #AARRGGBB with exactly two hex digits per channel. For
                    // example, "#80FF0000" gives A=128, R=255, G=0, B=0. A shorter string makes
                    // Substring throw.
                    strValue = element.GetAttribute("Color");
                    if (strValue.StartsWith("#"))
                    {
                        A = Convert.ToByte(strValue.Substring(1,2), 16);
                        R = Convert.ToByte(strValue.Substring(3,2), 16);
                        G = Convert.ToByte(strValue.Substring(5,2), 16);
                        B = Convert.ToByte(strValue.Substring(7,2), 16);
                        mSolidColor = Color.FromArgb(A, R, G, B);
                    }
                    else
                    {
                        // Any other value is looked up as a static property of Colors, by exact,
                        // case-sensitive name such as "Red". An unknown or missing name makes
                        // GetProperty return null, and the call throws into the catch.
                        mSolidColor = (Color)typeof(Colors).GetProperty(strValue).GetValue(null, null);
                    }
                }

                // Get the gradient stops of either type of gradient brush
                if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
                {
                    // The loop casts every child node to XmlElement, so a non-element child such
                    // as an XML comment throws into the catch.
                    foreach (XmlElement node in element.ChildNodes)
                    {
                        if (node.Name == "GradientStop")
                        {
                            strValue = node.GetAttribute("Color");
                            strOffset = node.GetAttribute("Offset");


                            newStop = new GradientStop();
                            // Stop colours follow the same two formats as the solid Color
                            // attribute.
                            if (strValue.StartsWith("#"))
                            {
                                //if first char is a '#' seperate remaining string and convert to bytes
                                A = Convert.ToByte(strValue.Substring(1, 2), 16);
                                R = Convert.ToByte(strValue.Substring(3, 2), 16);
                                G = Convert.ToByte(strValue.Substring(5, 2), 16);
                                B = Convert.ToByte(strValue.Substring(7, 2), 16);
                                newStop.Color = Color.FromArgb(A, R, G, B);
                            }
                            else
                            {
                                //set the colour from the named color
                                newStop.Color = (Color)typeof(Colors).GetProperty(strValue).GetValue(null, null);
                            }
                            // The offset is required. An empty or non-numeric Offset makes
                            // Double.Parse throw.
                            newStop.Offset = Double.Parse(strOffset, CultureInfo.InvariantCulture);
                            // The stops go only into the list box here. The mode switch at the end
                            // copies every listed stop into the brush it builds.
                            newGradient = new GradientStopListEntry(newStop, newStop.Offset);
                            lbStops.Items.Add(newGradient);
                        }
                    }
                }

                // After the earlier swap, this attribute holds what was the brush's x:Key.
                mBrushName = element.GetAttribute("Name");
                this.Title = "Brush Editor: " + mBrushName;

                // Set the gradient style selected
                if (mBrushType == BrushType.LinearGradient)
                {
                    // Checked is raised only when IsChecked actually changes, and the linear
                    // button may already be checked, so the switch is called directly here. For
                    // radial and solid, the Checked handlers do the switch.
                    rbStyleLinear.IsChecked = true;
                    SwitchToLinearGradientMode();
                }
                else if (mBrushType == BrushType.RadialGradient)
                {
                    rbStyleRadial.IsChecked = true;
                }
                else if (mBrushType == BrushType.Solid)
                {
                    rbStyleSolid.IsChecked = true;
                }
            }
            catch (Exception e)
            {
                // Parse errors, bad formats and failed lookups all arrive here.
                MessageBox.Show(e.Message, "Misformed XAML error");
                // The mode switch at the end was not reached: go back to the Linear mode that the
                // checked button shows, so the brush, its type and the preview agree.
                SwitchToLinearGradientMode();
            }

            // Releases the parsed document; nothing else keeps a reference to it.
            xDoc = null;
        }

        private GradientStopListEntry AddGradientStop()
        {
            // The first stop is placed at offset 0.
            double newGradientOffset = 0.00;

            // Add a new gradient at offset=x.0, color=Opaque White
            if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
            {
                if (lbStops.Items.Count > 0)
                {
                    // The offset comes from the last entry in the list, not from the largest
                    // offset, and is capped at 1.0. Entries at 0 and 0.25 give 0.5; a last entry
                    // at 0.9 gives 1.0.
                    newGradientOffset = (lbStops.Items[lbStops.Items.Count - 1] as GradientStopListEntry).Offset + 0.25;
                    if (newGradientOffset > 1.0) newGradientOffset = 1.0;
                }

                // The same GradientStop object goes into the live brush and into the list entry,
                // so the preview and the saved XAML agree.
                GradientStop newStop = new GradientStop(Colors.White, newGradientOffset);
                (mBrush as GradientBrush).GradientStops.Add(newStop);

                // Create and add a list entry
                GradientStopListEntry newEntry = new GradientStopListEntry(newStop, newGradientOffset);
                lbStops.Items.Add(newEntry);

                return newEntry;
            }

            // Solid brushes have no stops, so nothing is added.
            return null;
        }

        private void RemoveGradientStop()
        {
            if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient))
            {
                // Both the brush and the list drop the stop. Clearing mCurrentGradient then leaves
                // later colour edits with no target until another stop is selected.
                if (mCurrentGradient != null)
                {
                    (mBrush as GradientBrush).GradientStops.Remove(mCurrentGradient.Gradient);
                    lbStops.Items.Remove(mCurrentGradient);
                    mCurrentGradient = null;
                }
            }
        }
        /// <summary>
        /// For a given angle, the end point is where a ray from mGradientCenter hits the unit
        /// square's border, and the start point is where the opposite ray hits it. In each
        /// quadrant, the intercept angles are the angles to the square's corners; comparing the
        /// angle with them decides which border side each ray reaches. Because y grows downwards,
        /// pointing up means y gets smaller. For example, 45° around (0.5, 0.5) gives start (0,1)
        /// and end (1,0).
        /// </summary>
        private void CalcLinearStartStop(double angle, ref Point newStart, ref Point newEnd)
        {
            // Calculates the starting/ending points for a linear gradient from an angle and a focal point.
            // Both points lie on the border of the unit square.
            double newStartX, newStartY, newEndX, newEndY;
            double endYIntercept, startXIntercept;

            // Reference axis: (0.0, 0.0) is the top-left corner, (1.0, 1.0) the bottom-right corner

            // Angles are in radians, 0-2*PI, with zero pointing to the right
            // and moving counterclockwise, i.e. PI/2 points up

            // First quadrant
            if ((angle >= 0.0) && (angle <= (Math.PI / 2.0)))
            {
                // determine intercepts at y==1.0, x==1.0
                endYIntercept = Math.Atan(mGradientCenter.Y / (1 - mGradientCenter.X));
                startXIntercept = Math.Atan((1 - mGradientCenter.Y) / (mGradientCenter.X));

                // Below the corner angle the ray leaves through the right side (x=1); otherwise it
                // leaves through the top (y=0).
                if (angle < endYIntercept)
                {
                    newEndY = mGradientCenter.Y - (Math.Tan(angle) * (1 - mGradientCenter.X));
                    newEndX = 1.0;
                }
                else
                {
                    newEndX = mGradientCenter.X + (mGradientCenter.Y / Math.Tan(angle));
                    newEndY = 0.0;
                }

                // The opposite ray leaves through the left side below its corner angle, and
                // through the bottom otherwise.
                if (angle < startXIntercept)
                {
                    newStartY = mGradientCenter.Y + (Math.Tan(angle) * (mGradientCenter.X));
                    newStartX = 0.0;
                }
                else
                {
                    newStartY = 1.0;
                    newStartX = mGradientCenter.X - ((1 - mGradientCenter.Y) / Math.Tan(angle));
                }
            }

            // Second quadrant
            else if ((angle > (Math.PI / 2.0)) && (angle <= Math.PI))
            {
                // determine intercepts at y==1.0, x==1.0
                endYIntercept = Math.Atan(mGradientCenter.Y / (mGradientCenter.X));
                startXIntercept = Math.Atan((1 - mGradientCenter.Y) / (1 - mGradientCenter.X));

                // Here PI - angle is measured from the negative x axis. For example, 135° around
                // (0.5, 0.5) gives PI - angle = PI/4, which reaches the top-left corner (0,0); the
                // start point is (1,1).
                if ((Math.PI - angle) >= endYIntercept)
                {
                    newEndY = 0.0;
                    newEndX = mGradientCenter.X - (mGradientCenter.Y / Math.Tan(Math.PI - angle));
                }
                else
                {
                    newEndX = 0.0;
                    newEndY = mGradientCenter.Y - (Math.Tan(Math.PI - angle) * (mGradientCenter.X));
                }

                if ((Math.PI - angle) < startXIntercept)
                {
                    newStartX = 1.0;
                    newStartY = mGradientCenter.Y + (Math.Tan(Math.PI - angle) * (1 - mGradientCenter.X));
                }
                else
                {
                    newStartY = 1.0;
                    newStartX = mGradientCenter.X + ((1 - mGradientCenter.Y) / Math.Tan(Math.PI - angle));
                }
            }
    
            //Third q
            else if ((angle > Math.PI) && (angle < ((Math.PI * 3.0) / 2.0)))
            {
                // determine intercepts at y==1.0, x==1.0
                endYIntercept = Math.Atan((1.0-mGradientCenter.Y)/ mGradientCenter.X);
                startXIntercept = Math.Atan(mGradientCenter.Y / (1 - mGradientCenter.X));

                // Here angle - PI is measured downwards from the negative x axis, so the end point
                // lies on the left side or the bottom.
                if ((angle - Math.PI) < endYIntercept)
                {
                    newEndY = mGradientCenter.Y + (Math.Tan(angle - Math.PI) * mGradientCenter.X);
                    newEndX = 0.0;
                }
                else
                {
                    newEndX = mGradientCenter.X - ((1-mGradientCenter.Y) / Math.Tan(angle - Math.PI));
                    newEndY = 1.0;
                }

                if ((angle - Math.PI) < startXIntercept)
                {
                    newStartX = 1.0;
                    newStartY = mGradientCenter.Y - (Math.Tan(angle - Math.PI) * (1 - mGradientCenter.X));
                }
                else
                {
                    newStartY = 0.0;
                    newStartX = mGradientCenter.X + ((mGradientCenter.Y) / Math.Tan(angle - Math.PI));
                }
            }

            // Fourth q
            else // (angle >= ((Math.PI * 3.0) / 2.0))
            {
                // determine intercepts at y==1.0, x==1.0
                endYIntercept = Math.Atan((1 - mGradientCenter.Y)/ (1 - mGradientCenter.X));
                startXIntercept = Math.Atan(mGradientCenter.Y / mGradientCenter.X);

                // Here 2*PI - angle is measured downwards from the positive x axis. At 360° it is
                // 0, which gives the same line as 0°.
                if (((2.0 * Math.PI) - angle) < endYIntercept)
                {
                    newEndY = mGradientCenter.Y + (Math.Tan((2.0 * Math.PI) - angle) * (1 - mGradientCenter.X));
                    newEndX = 1.0;
                }
                else
                {
                    newEndX = mGradientCenter.X + ((1 - mGradientCenter.Y) / Math.Tan((2.0 * Math.PI) - angle));
                    newEndY = 1.0;
                }

                if (((2.0 * Math.PI) - angle) < startXIntercept)
                {
                    newStartX = 0.0;
                    newStartY = mGradientCenter.Y - (Math.Tan((2.0 * Math.PI) - angle) * mGradientCenter.X);
                }
                else
                {
                    newStartY = 0.0;
                    newStartX = mGradientCenter.X - ((mGradientCenter.Y) / Math.Tan((2.0 * Math.PI) - angle));
                }
            }

            // The results go out through the ref parameters. CalculateLinearGradientLine passes
            // the mGradientStart and mGradientEnd fields themselves, so this updates them in
            // place.
            newStart.X = newStartX;
            newStart.Y = newStartY;
            newEnd.X = newEndX;
            newEnd.Y = newEndY;
        }

        private void SaveChanges()
        {
            // The XAML is built even when there is no IDE handle to send it to.
            string brushSerialized = ConvertBrushToXaml();

            // A zero handle means there is no IDE window to notify. The edit is then dropped when
            // the window closes.
            if (App.IdeHandle != 0)
            {
                // Send to the IDE via WM_COPYDATA:
                //   format: LOADBRUSH:xaml    ; updated brush definition

                IPC_COPYDATA cpData = new IPC_COPYDATA();
                cpData.DestinationHandle = App.IdeHandle;
                // The source is this window's native handle, taken as a 32-bit integer.
                cpData.SourceHandle = (new WindowInteropHelper(this)).Handle.ToInt32();
                cpData.SendData = "LOADBRUSH:" + brushSerialized;
                cpData.Send();
            }
        }

        /// <summary>
        /// For example, 90° becomes PI/2, which around (0.5, 0.5) gives a line from (0.5, 1) at the
        /// bottom to (0.5, 0) at the top.
        /// </summary>
        private void CalculateLinearGradientLine()
        {
            // calculate the radians for the angle
            double angleRadians = (mGradientAngle * Math.PI) / 180;

            // calculate a start & a stop
            CalcLinearStartStop(angleRadians, ref mGradientStart, ref mGradientEnd);

            (mBrush as LinearGradientBrush).StartPoint = mGradientStart;
            (mBrush as LinearGradientBrush).EndPoint = mGradientEnd;
        }

        /// <summary>
        /// Builds a single brush element with attributes and stop children. The namespace-free Name
        /// attribute is turned into x:Key only on the final string.
        /// </summary>
        private string ConvertBrushToXaml()
        {
            XmlDocument xamlDoc;
            XmlElement brush = null;
            XmlElement gradStop = null;
               
            xamlDoc = new XmlDocument();

            if (mBrushType == BrushType.LinearGradient)
            {
                // Get the proper xaml string & attributes
                brush = xamlDoc.CreateElement("LinearGradientBrush");
            }
            else if (mBrushType == BrushType.RadialGradient)
            {
                // Get the proper xaml string & attributes
                brush = xamlDoc.CreateElement("RadialGradientBrush");
            }
            else if (mBrushType == BrushType.Solid)
            {
                // Get the proper xaml string & attributes
                brush = xamlDoc.CreateElement("SolidColorBrush");
            }

            brush.SetAttribute("Name", mBrushName);
            // The slider value over ten, rounded to two decimals, so 7.5 is written as "0.75".
            // en-US uses a dot as the decimal mark, which the invariant-culture parse in
            // InitializeBrushData reads back.
            brush.SetAttribute("Opacity", Math.Round(sliderOpacity.Value/10.0, 2).ToString(CultureInfo.GetCultureInfo("en-US")));
            xamlDoc.AppendChild(brush);

            if (mBrushType == BrushType.LinearGradient)
            {
                // Points are written as "x,y". The dot decimal mark keeps the single comma as the
                // only separator, so the comma split on load works.
                brush.SetAttribute("StartPoint", mGradientStart.X.ToString(CultureInfo.GetCultureInfo("en-US")) + "," + mGradientStart.Y.ToString(CultureInfo.GetCultureInfo("en-US")));
                brush.SetAttribute("EndPoint", mGradientEnd.X.ToString(CultureInfo.GetCultureInfo("en-US")) + "," + mGradientEnd.Y.ToString(CultureInfo.GetCultureInfo("en-US")));
            }
            else if (mBrushType == BrushType.RadialGradient)
            {
                // Set attributes
                brush.SetAttribute("GradientOrigin", mGradientCenter.X.ToString(CultureInfo.GetCultureInfo("en-US")) + "," + mGradientCenter.Y.ToString(CultureInfo.GetCultureInfo("en-US")));
                brush.SetAttribute("RadiusX", mGradientRadiusX.ToString(CultureInfo.GetCultureInfo("en-US")));
                brush.SetAttribute("RadiusY", mGradientRadiusY.ToString(CultureInfo.GetCultureInfo("en-US")));
            }

            else if (mBrushType == BrushType.Solid)
            {
                // Set attributes
                brush.SetAttribute("Color", mSolidColor.ToString());
            }

            // If we have gradients, add 'em
            if ((mBrushType == BrushType.LinearGradient) || (mBrushType == BrushType.RadialGradient)) 
            {
                // Stops are written in list order with their current offsets and colours.
                foreach (GradientStopListEntry entry in lbStops.Items)
                {
                    gradStop = xamlDoc.CreateElement("GradientStop");
                    gradStop.SetAttribute("Color", entry.Gradient.Color.ToString());
                    gradStop.SetAttribute("Offset", entry.Gradient.Offset.ToString(CultureInfo.GetCultureInfo("en-US")));

                    brush.AppendChild(gradStop);
                }
            }

            //Replacing the Name Occurances with x:key to properly format the XML Values
            return xamlDoc.OuterXml.Replace("Name=", "x:Key=");
        }

        /// <summary>
        /// Builds a new linear brush from the list's stops and the stored end points, then sets up
        /// the sliders for angle editing.
        /// </summary>
        private void SwitchToLinearGradientMode()
        {
            GradientSettings.Visibility = Visibility.Visible;
            // The window grows to show the gradient panel; solid mode shrinks it to 230.
            Height = 430;

            mBrushType = BrushType.LinearGradient;
            mBrush = new LinearGradientBrush();
            // Opacity comes straight from the slider here, without the rounding that SetOpacity
            // applies.
            mBrush.Opacity = sliderOpacity.Value / 10;

            foreach (GradientStopListEntry entry in lbStops.Items)
            {
                (mBrush as LinearGradientBrush).GradientStops.Add(entry.Gradient);
            }

            (mBrush as LinearGradientBrush).StartPoint = mGradientStart;
            (mBrush as LinearGradientBrush).EndPoint = mGradientEnd;

            // Set the sliders abilities
            sliderXLabel.Content = "Gradient Angle";
            // The maximum is raised before the value is set, so an angle above the radial limit of
            // 1.0 is not clamped.
            sliderX.Maximum = 360.0;
            // If the value changes, sliderX_ValueChanged runs with the type already set to linear
            // and recomputes the line from this angle.
            sliderX.Value = mGradientAngle;

            // Hide the Radial slidery stuff
            sliderY.Visibility = Visibility.Hidden;
            sliderYLabel.Visibility = Visibility.Hidden;

            // Set the pixel readout brush
            frColorTest.Background = mBrush;
            frColorTest.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Builds a new radial brush from the list's stops, the centre and both radii, then sets up
        /// both sliders for the radii.
        /// </summary>
        private void SwitchToRadialGradientMode()
        {
            GradientSettings.Visibility = Visibility.Visible;
            Height = 430;

            mBrushType = BrushType.RadialGradient;
            mBrush = new RadialGradientBrush();
            mBrush.Opacity = sliderOpacity.Value / 10;

            foreach (GradientStopListEntry entry in lbStops.Items)
            {
                (mBrush as RadialGradientBrush).GradientStops.Add(entry.Gradient);
            }

            // Set the origin, x, & y radius
            (mBrush as RadialGradientBrush).GradientOrigin = mGradientCenter;
            (mBrush as RadialGradientBrush).RadiusX = mGradientRadiusX;
            (mBrush as RadialGradientBrush).RadiusY = mGradientRadiusY;

            // Set the sliders abilities
            sliderXLabel.Content = "X Radius";
            // The value is set while the maximum may still be 360 and is then capped at 1.0. If
            // the value changes, ValueChanged writes it to the new radial brush.
            sliderX.Value = mGradientRadiusX;
            sliderX.Maximum = 1.0;
            sliderY.Visibility = Visibility.Visible;
            // This can raise sliderY_ValueChanged, which sets RadiusY on the brush just built.
            sliderY.Value = mGradientRadiusY;
            sliderYLabel.Visibility = Visibility.Visible;

            // Set the pixel readout brush
            frColorTest.Background = mBrush;
            frColorTest.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// The stop list is left as it is, so switching back to a gradient mode restores the same
        /// stops.
        /// </summary>
        private void SwitchToSolidMode()
        {
            GradientSettings.Visibility = Visibility.Hidden;
            Height = 230;

            mBrushType = BrushType.Solid;
            // The brush is built from the kept solid colour, and the boxes are then filled with
            // that same colour.
            mBrush = new SolidColorBrush(mSolidColor);
            mBrush.Opacity = sliderOpacity.Value / 10;

            // Set the pixel readout brush
            frColorTest.Background = mBrush;
            frColorTest.Cursor = Cursors.Arrow;

            // Set to previously selected color
            SetARGBValues(mSolidColor);
        }

        /// <summary>
        /// The flag keeps these writes from running ARGBColorChanged on each of the four boxes.
        /// </summary>
        private void SetARGBValues(Color newColor)
        {
            mRGBChangedByCode = true;
            txtColorA.Text = newColor.A.ToString();
            txtColorR.Text = newColor.R.ToString();
            txtColorG.Text = newColor.G.ToString();
            txtColorB.Text = newColor.B.ToString();
            mRGBChangedByCode = false;
        }

        /// <summary>
        /// Empty text would fail the byte parse anyway; the flag also keeps the handler from
        /// running at all.
        /// </summary>
        private void ClearARGBValues()
        {
            mRGBChangedByCode = true;
            txtColorA.Text = "";
            txtColorR.Text = "";
            txtColorG.Text = "";
            txtColorB.Text = "";
            mRGBChangedByCode = false;
        }

        /// <summary>
        /// Rounds to two decimals, so 0.333 becomes 0.33. It applies to whichever brush is current.
        /// </summary>
        private void SetOpacity(double newValue)
        {
            mBrush.Opacity = Math.Round(newValue, 2);
        }
    }
        #endregion
}
