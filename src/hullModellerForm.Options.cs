/*
 * Connects the option controls of the hull modelling form to the model. It maps the stored min/max
 * limit fields onto slider ranges and onto the two limit text boxes. It turns groups of inputs on
 * and off as display and appendage options are toggled, and it saves or loads the whole parameter
 * set as XML. Most handlers end with updateGeometry, so the model is rebuilt after each change.
 * Loading sets the limit fields, then the text boxes, check boxes and units, and then rebuilds
 * once. Resetting sets the limits, then the slider ranges, and then rebuilds.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using Rhino.Commands;
using System.Xml;
using System.Xml.Serialization;
using paraCraft2.Util_classes;




namespace paraCraft2

{
    public partial class hullModellerForm : Form
    {
        //Method to apply ranges to sliders, so that true parameter limits are respected.

        private void parametersCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the stored limits of the parameter chosen in the combo, in the units its input
            // box uses. Fractions are multiplied by 100 to read as percentages, and rocker, stem
            // angle, Bx, Beta and chine angle stay as stored. For example, with minLc 0.8 and
            // maxLc 1, index 3 shows "80" and "100". Any index outside 0 to 17, such as -1 when
            // nothing is selected, leaves both boxes as they were. Each index is tied to its
            // parameter only by this switch, so reordering the combo items changes which limits
            // appear.
            switch (parametersCombo.SelectedIndex)
            {
                case 0:
                    // Forefoot limits are stored as fractions of the hull length, so the default
                    // 0.6 shows as "60".
                    minLimitBox.Text = (minForefoot * 100).ToString();
                    maxLimitBox.Text = (maxForefoot * 100).ToString();
                    break;
                case 1:
                    // Rocker limits are shown unscaled, so the defaults -5 and 5 appear as stored.
                    minLimitBox.Text = (minRocker).ToString();
                    maxLimitBox.Text = (maxRocker).ToString();
                    break;
                case 2:
                    minLimitBox.Text = (minStemAngle).ToString();
                    maxLimitBox.Text = (maxStemAngle).ToString();
                    break;
                case 3:
                    minLimitBox.Text = (minLc * 100).ToString();
                    maxLimitBox.Text = (maxLc * 100).ToString();
                    break;
                case 4:
                    minLimitBox.Text = (minHc * 100).ToString();
                    maxLimitBox.Text = (maxHc * 100).ToString();
                    break;
                case 5:
                    minLimitBox.Text = (minBc * 100).ToString();
                    maxLimitBox.Text = (maxBc * 100).ToString();
                    break;
                case 6:
                    // Chine flat is scaled like the other fractions here, even though its slider
                    // uses a finer scale; the defaults 0.04 and 0.05 show as "4" and "5".
                    minLimitBox.Text = (minChineFlat * 100).ToString();
                    maxLimitBox.Text = (maxChineFlat * 100).ToString();
                    break;
                case 7:
                    minLimitBox.Text = (minChineFullness * 100).ToString();
                    maxLimitBox.Text = (maxChineFullness * 100).ToString();
                    break;
                case 8:
                    minLimitBox.Text = (minXLocation * 100).ToString();
                    maxLimitBox.Text = (maxXLocation * 100).ToString();
                    break;
                case 9:
                    minLimitBox.Text = (minBx).ToString();
                    maxLimitBox.Text = (maxBx).ToString();
                    break;
                case 10:
                    minLimitBox.Text = (minBeta).ToString();
                    maxLimitBox.Text = (maxBeta).ToString();
                    break;
                case 11:
                    minLimitBox.Text = (minBt * 100).ToString();
                    maxLimitBox.Text = (maxBt * 100).ToString();
                    break;
                case 12:
                    minLimitBox.Text = (minMaxBeamPos * 100).ToString();
                    maxLimitBox.Text = (maxMaxBeamPos * 100).ToString();
                    break;
                case 13:
                    minLimitBox.Text = (minHt * 100).ToString();
                    maxLimitBox.Text = (maxHt * 100).ToString();
                    break;
                case 14:
                    minLimitBox.Text = (minBowFullness * 100).ToString();
                    maxLimitBox.Text = (maxBowFullness * 100).ToString();
                    break;
                case 15:
                    minLimitBox.Text = (minSideCurvatureY * 100).ToString();
                    maxLimitBox.Text = (maxSideCurvatureY * 100).ToString();
                    break;
                case 16:
                    minLimitBox.Text = (minSideCurvatureZ * 100).ToString();
                    maxLimitBox.Text = (maxSideCurvatureZ * 100).ToString();
                    break;
                case 17:
                    // Chine angle is shown as stored, like the other angle-type limits.
                    minLimitBox.Text = (minChineAngle).ToString();
                    maxLimitBox.Text = (maxChineAngle).ToString();
                    break;
            }
        }

        /// <summary>
        /// Turns the min/max limit fields into the integer ranges of the track bars. Each bar moves
        /// in fixed steps: fractions are multiplied by 1000 (0.001 per step), and angle-type values
        /// by 10 (0.1 per step). Chine flat is multiplied by 10000 because its range is narrow: the
        /// defaults 0.04 to 0.05 give 400 to 500, a hundred steps, where ×1000 would give only ten.
        /// The (int) cast truncates toward zero, so a product that lands just under a whole number
        /// loses one step. This must run again whenever the limit fields change, as
        /// resetLimits_button_Click does.
        /// </summary>
        private void adjustSliderLimits()
        {
            //Forefoot and Rockers
            forefootBar.Minimum = (int)(minForefoot * 1000);
            // With the default limits 0.6 and 1, the forefoot bar runs from 600 to 1000.
            forefootBar.Maximum = (int)(maxForefoot * 1000);
            // Rocker defaults of -5 and 5 give a bar range of -50 to 50; a negative minimum works
            // because the scaled values stay signed.
            rockerAngleBar.Minimum = (int)(minRocker * 10);
            rockerAngleBar.Maximum = (int)(maxRocker * 10);
            stemAngleBar.Minimum = (int)(minStemAngle * 10);
            stemAngleBar.Maximum = (int)(maxStemAngle * 10);

            //Chine Dimensions

            chineLengthBar.Minimum = (int)(minLc * 1000);
            chineLengthBar.Maximum = (int)(maxLc * 1000);
            chineHeightBar.Minimum = (int)(minHc * 1000);
            chineHeightBar.Maximum = (int)(maxHc * 1000);
            chineBeamBar.Minimum = (int)(minBc * 1000);
            chineBeamBar.Maximum = (int)(maxBc * 1000);
            chineFlatBar.Minimum = (int)(minChineFlat * 10000);
            chineFlatBar.Maximum = (int)(maxChineFlat * 10000);
            chineFullnessBar.Minimum = (int)(minChineFullness * 1000);
            chineFullnessBar.Maximum = (int)(maxChineFullness * 1000);

            //Deadrise Dimensions

            bxBar.Minimum = (int)(minBx*10);
            bxBar.Maximum = (int)(maxBx * 10);

            // The deadrise location is a fraction, so it uses the ×1000 scale, and 0.3 to 0.6
            // gives 300 to 600.
            bxLocationBar.Minimum = (int)(minXLocation * 1000);
            bxLocationBar.Maximum = (int)(maxXLocation * 1000);

            betaBar.Minimum = (int)(minBeta * 10);
            betaBar.Maximum = (int)(maxBeta * 10);


            //Sheer section

            transomBeamBar.Minimum = (int)(minBt * 1000);
            transomBeamBar.Maximum = (int)(maxBt * 1000);

            // Here Maximum is set before Minimum. TrackBar moves the opposite bound when one bound
            // is set past it, so either order ends with the intended range, as long as the new
            // minimum is not above the new maximum.
            maxBeamPosBar.Maximum = (int)(maxMaxBeamPos * 1000);
            maxBeamPosBar.Minimum = (int)(minMaxBeamPos * 1000);

            transomHeightBar.Minimum = (int)(minHt*1000);
            transomHeightBar.Maximum = (int)(maxHt*1000);

            bowFullnessBar.Minimum = (int)(minBowFullness * 1000);
            bowFullnessBar.Maximum = (int)(maxBowFullness * 1000);


            //Curved side

            sideCurvatureYBar.Minimum = (int)(minSideCurvatureY * 1000);
            sideCurvatureYBar.Maximum = (int)(maxSideCurvatureY * 1000);

            sideCurvatureZBar.Minimum = (int)(minSideCurvatureZ * 1000);
            sideCurvatureZBar.Maximum = (int)(maxSideCurvatureZ * 1000);

            //MISC
            chineAngleBar.Minimum = (int)(minChineAngle * 10);
            chineAngleBar.Maximum = (int)(maxChineAngle * 10);


        }

        //Listeners for hull displaying tab
        private void stationsAccrossModel_option_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing is stored here; rebuilding the geometry is the handler's only effect.
            updateGeometry();
        }

        private void stationsAccrossWL_option_CheckedChanged(object sender, EventArgs e)
        {
            updateGeometry();
        }

        private void stationsColor_button_Click(object sender, EventArgs e)
        {
            // Each click opens a fresh dialog, which does not start from the current station
            // colour. If the dialog is cancelled, stationsColor keeps its value, but the geometry
            // is still rebuilt.
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                stationsColor = dialog.Color;
            }
            updateGeometry();
        }

        private void stations_option_CheckedChanged(object sender, EventArgs e)
        {
            // The colour button, station count input and its label are enabled only while stations
            // are drawn. The rebuild runs whether the option was turned on or off.
            if (stations_option.Checked)
            {
                stationsColor_button.Enabled = true;
                numOfStations_input.Enabled = true;
                numOfStations_label.Enabled = true;
            }
            else
            {
                stationsColor_button.Enabled = false;
                numOfStations_input.Enabled = false;
                numOfStations_label.Enabled = false;
            }
            updateGeometry();
        }

        private void waterlines_option_CheckedChanged(object sender, EventArgs e)
        {
            // The waterline colour and spacing controls follow the option in the same way as the
            // station controls, and the geometry is then rebuilt.
            if (waterlines_option.Checked)
            {
                waterlineColor_button.Enabled = true;
                waterlineDistance_input.Enabled = true;
                waterlineSpacing_label.Enabled = true;
            }
            else
            {
                waterlineColor_button.Enabled = false;
                waterlineDistance_input.Enabled = false;
                waterlineSpacing_label.Enabled = false;
            }
            updateGeometry();
        }

        private void waterlineColor_button_Click(object sender, EventArgs e)
        {
            // As with the station colour, cancelling keeps wlColor and still rebuilds.
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                wlColor = dialog.Color;
            }
            updateGeometry();
        }

        private void buttocks_option_CheckedChanged(object sender, EventArgs e)
        {
            // The buttock colour and spacing controls are enabled only while buttocks are shown.
            if (buttocks_option.Checked)
            {
                buttockColor_button.Enabled = true;
                buttockDistance_input.Enabled = true;
                buttockSpacing_label.Enabled = true;
            }
            else
            {
                buttockColor_button.Enabled = false;
                buttockDistance_input.Enabled = false;
                buttockSpacing_label.Enabled = false;
            }
            updateGeometry();
        }

        private void buttockColor_button_Click(object sender, EventArgs e)
        {
            // A cancelled dialog keeps buttockColor, and the rebuild runs either way.
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                buttockColor = dialog.Color;
            }
            updateGeometry();
        }

        private void hullModellerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears the eight display objects before the form goes away. The Rhino views are then
            // redrawn, so no preview surfaces, curves, stations, waterlines, buttocks, gear or
            // rudders stay on screen after the form is closed.
            srfDisplay.Clear();
            analysisDisplay.Clear();
            crvDisplay.Clear();
            stDisplay.Clear();
            wlDisplay.Clear();
            buttockDisplay.Clear();
            gearDisplay.Clear();
            rudderDisplay.Clear();

            doc.Views.Redraw();
        }

        private void bowThruster_option_CheckedChanged(object sender, EventArgs e)
        {
            // The thruster position bars and inputs and the tunnel diameter are enabled only while
            // a bow thruster is modelled; the rebuild then adds or removes it.
            if (bowThruster_option.Checked)
            {
                thrusterLongPos_input.Enabled = true;
                thrusterLongPos_bar.Enabled = true;
                thrusterVerticalPos_bar.Enabled = true;
                thrusterVerticalPos_input.Enabled = true;
                tunnelDiameter_input.Enabled = true;
            }
            else
            {
                thrusterLongPos_input.Enabled = false;
                thrusterLongPos_bar.Enabled = false;
                thrusterVerticalPos_bar.Enabled = false;
                thrusterVerticalPos_input.Enabled = false;
                tunnelDiameter_input.Enabled = false;
            }
            updateGeometry();
        }

        private void hydrostatics_button_Click(object sender, EventArgs e)
        {
            // While isAnalysisOn is set, a click has no effect. This handler does not change that
            // flag.
            if (isAnalysisOn)
            {
                // Do nothing.
            }
            else
            {
                // The analysis form is given this form, whose getCurrentGeometry and
                // getCurrentParameters expose the model. Show opens it modeless, so the modeller
                // stays usable.
                analysis = new planing_hull_modeller.analysisForm(this);
                analysis.Show();
            }
        }

        /// <summary>
        /// Returns the pHull field as it is; no rebuild is done first.
        /// </summary>
        public planinghull getCurrentGeometry()
        {
            return pHull;
        }

        public hullParameters getCurrentParameters()
        {
            // Returns the parameters field, the same object the save handler serializes.
            return parameters;
        }



        private void propOption_CheckedChanged(object sender, EventArgs e)
        {
            // All propeller and shaft inputs are switched together with the option, so they can
            // only be edited while propellers are modelled.
            if (propOption.Checked)
            {
                shaftAngle_input.Enabled = true;
                propDiameter_input.Enabled = true;
                propDistFromTransom_input.Enabled = true;
                propDistFromCL_input.Enabled = true;
                propHubZ_input.Enabled = true;
                shaftDiameter_input.Enabled = true;
                discThickness_input.Enabled = true;
                shaftDiameter_input.Enabled = true;
            }
            else
            {
                shaftAngle_input.Enabled = false;
                propDiameter_input.Enabled = false;
                propDistFromTransom_input.Enabled = false;
                propDistFromCL_input.Enabled = false;
                propHubZ_input.Enabled = false;
                shaftDiameter_input.Enabled = false;
                discThickness_input.Enabled = false;
                shaftDiameter_input.Enabled = false;
            }
            updateGeometry();
        }

        private void rudders_option_CheckedChanged(object sender, EventArgs e)
        {
            // Every rudder input, from blade size to shaft diameter, follows the option, and the
            // geometry is then rebuilt.
            if (rudders_option.Checked)
            {
                bladeSpan_input.Enabled = true;
                bladeChord_input.Enabled = true;
                rudderBalance_input.Enabled = true;
                bladeThickness_input.Enabled = true;
                rudderRake_input.Enabled = true;
                rudderRadius_input.Enabled = true;
                ruddersDistFromCL_input.Enabled = true;
                ruddersDistFromTransom_input.Enabled = true;
                shaftLength_input.Enabled = true;
                rudderShaftDiameter_input.Enabled = true;
            }
            else
            {
                bladeSpan_input.Enabled = false;
                bladeChord_input.Enabled = false;
                rudderBalance_input.Enabled = false;
                bladeThickness_input.Enabled = false;
                rudderRake_input.Enabled = false;
                rudderRadius_input.Enabled = false;
                ruddersDistFromCL_input.Enabled = false;
                ruddersDistFromTransom_input.Enabled = false;
                shaftLength_input.Enabled = false;
                rudderShaftDiameter_input.Enabled = false;
            }
            updateGeometry();
        }

        private void units_option_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the exact text "Metric" gives metre labels; any other text, including an empty
            // one, gives feet. Only the unit labels change here, and no entered value is converted
            // before the rebuild.
            if (units_option.Text == "Metric")
            {
                hullLength_label.Text = "m";
                maxBeam_label.Text = "m";
                stemHeight_label.Text = "m";
                sideChine_label.Text = "m";
                tunnel_label.Text = "m";
                span_label.Text = "m";
                chord_label.Text = "m";
                radius_label.Text = "m";
                distFromCL_label.Text = "m";
                distFromTransom_label.Text = "m";
                bladeThickness_label.Text = "m";
                shaftLength_label.Text = "m";
                shaftDiameter_label.Text = "m";
                discDiameter_label.Text = "m";
                propDistFromCL_label.Text = "m";
                propDistFromTransom_label.Text = "m";
                hubZ_label.Text = "m";
                propShaftDiam_label.Text = "m";
                discThickness_label.Text = "m";
            }
            else
            {
                hullLength_label.Text = "ft";
                maxBeam_label.Text = "ft";
                stemHeight_label.Text = "ft";
                sideChine_label.Text = "ft";
                tunnel_label.Text = "ft";
                span_label.Text = "ft";
                chord_label.Text = "ft";
                radius_label.Text = "ft";
                distFromCL_label.Text = "ft";
                distFromTransom_label.Text = "ft";
                bladeThickness_label.Text = "ft";
                shaftLength_label.Text = "ft";
                shaftDiameter_label.Text = "ft";
                discDiameter_label.Text = "ft";
                propDistFromCL_label.Text = "ft";
                propDistFromTransom_label.Text = "ft";
                hubZ_label.Text = "ft";
                propShaftDiam_label.Text = "ft";
                discThickness_label.Text = "ft";
            }
            updateGeometry();
        }

        private void save_button_Click(object sender, EventArgs e)
        {
            // While thisIsDemo is set, saving is refused with a message and no file dialog opens.
            if (thisIsDemo)
                MessageBox.Show("This is a demo version of PARACRAFT with limited features.\r\nYou need to purchase a full version at www.ralsarix.com in order to load and save parameter files.");
            else
            {
                SaveFileDialog saveFile = new SaveFileDialog();

                try
                {
                    // The serializer writes the public members of hullParameters. This is the same
                    // type load_button_Click reads, so files written here are in the form the load
                    // handler expects.
                    XmlSerializer serializer = new XmlSerializer(typeof(hullParameters));


                    saveFile.Filter = "XML-File | *.xml";
                    saveFile.Title = "Save PARACRAFT parameters to file";
                    // The dialog result is not checked. If the dialog is cancelled, FileName is
                    // empty, the StreamWriter constructor throws, and the catch returns with
                    // nothing written and nothing said.
                    saveFile.ShowDialog();

                    // An existing file at this path is overwritten. The file is closed even when
                    // writing fails.
                    using (TextWriter fileWriter = new StreamWriter(saveFile.FileName))
                    {
                        // Write the settings to the XML file.
                        serializer.Serialize(fileWriter, parameters);
                    }

                    // The window title shows the path only after the write succeeds; a failure
                    // leaves the previous title.
                    this.Text = "PARACRAFT - " + saveFile.FileName;
                }


                catch (Exception error)
                {
                    // Every failure arrives here, including path, access and serialization errors.
                    // The message is skipped only when no file name was chosen.
                    if (saveFile.FileName != "")
                        MessageBox.Show("Unable to save the parameters!\n" + error.Message);
                }
            }
        }

        private void load_button_Click(object sender, EventArgs e)
        {
            // As with saving, thisIsDemo blocks loading before any dialog opens.
            if (thisIsDemo)
                MessageBox.Show("This is a demo version of PARACRAFT with limited features.\r\nYou need to purchase a full version at www.ralsarix.com in order to load and save parameter files.");
            else
            {
                OpenFileDialog openFile = new OpenFileDialog();

                try
                {
                    // The serializer is built for hullParameters, so a file that does not hold
                    // that root type fails in Deserialize and falls into the catch.
                    XmlSerializer serializer = new XmlSerializer(typeof(hullParameters));

                    openFile.Filter = "XML-File | *.xml";
                    openFile.Title = "Load PARACRAFT parameters from file";
                    // As with saving, a cancelled dialog leaves FileName empty, and the
                    // StreamReader constructor throws into the catch, which then says nothing.
                    openFile.ShowDialog();

                    hullParameters pars;
                    // The file is closed when the block ends, even when reading fails.
                    using (TextReader fileReader = new StreamReader(openFile.FileName))
                    {
                        // Read the settings from the XML file.
                        XmlReader xmlReader = XmlReader.Create(fileReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                        // The reader above forbids DTDs and has no resolver. A file containing a
                        // DTD therefore throws into the catch, and no outside resource is fetched
                        // while reading.
                        pars = (hullParameters)serializer.Deserialize(xmlReader);
                    }

                    //Update UI with loaded parameters
                    loadParametersToUI(pars);

                    // Errors thrown inside loadParametersToUI also reach this catch. In that case
                    // some fields and boxes may already hold the file's values while the title
                    // stays unchanged.
                    this.Text = "PARACRAFT - " + openFile.FileName;
                }


                catch (Exception error)
                {
                    // Parse, file and conversion errors are all reported with their message here,
                    // unless no file name was chosen.
                    if (openFile.FileName != "")
                        MessageBox.Show("Unable to load the parameters!\n" + error.Message);
                }
            }
        }


        /// <summary>
        /// Copies a deserialized parameter set into the form. The limit fields come first, then the
        /// text boxes, where stored absolute lengths are turned back into the percentages the
        /// inputs use. The check boxes and units follow, and then one final rebuild. The
        /// percentages are rounded to two decimals, and each one divides by a main dimension read
        /// from the same file.
        /// </summary>
        private void loadParametersToUI(hullParameters parametersFromFile)
        {
            //Limits on sliders
            minForefoot = parametersFromFile.minForefoot;
            maxForefoot = parametersFromFile.maxForefoot;
            minRocker = parametersFromFile.minRocker;
            maxRocker = parametersFromFile.maxRocker;
            minStemAngle = parametersFromFile.minStemAngle;
            maxStemAngle = parametersFromFile.maxStemAngle;
            minLc = parametersFromFile.minLc;
            maxLc = parametersFromFile.maxLc;
            minHc = parametersFromFile.minHc;
            maxHc = parametersFromFile.maxHc;
            minBc = parametersFromFile.minBc;
            maxBc = parametersFromFile.maxBc;
            minChineFlat = parametersFromFile.minChineFlat;
            maxChineFlat = parametersFromFile.maxChineFlat;
            minChineAngle = parametersFromFile.minChineAngle;
            maxChineAngle = parametersFromFile.maxChineAngle;
            minChineFullness = parametersFromFile.minChineFullness;
            maxChineFullness = parametersFromFile.maxChineFullness;
            minXLocation = parametersFromFile.minXLocation;
            maxXLocation = parametersFromFile.maxXLocation;
            minBx = parametersFromFile.minBx;
            maxBx = parametersFromFile.maxBx;

            minBeta = parametersFromFile.minBeta;
            maxBeta = parametersFromFile.maxBeta;
            minBt = parametersFromFile.minBt;
            maxBt = parametersFromFile.maxBt;
            minMaxBeamPos = parametersFromFile.minMaxBeamPos;
            maxMaxBeamPos = parametersFromFile.maxMaxBeamPos;
            minHt = parametersFromFile.minHt;
            maxHt = parametersFromFile.maxHt;
            minBowFullness = parametersFromFile.minBowFullness;
            maxBowFullness = parametersFromFile.maxBowFullness;

            minSideCurvatureY = parametersFromFile.minSideCurvatureY;
            maxSideCurvatureY = parametersFromFile.maxSideCurvatureY;
            minSideCurvatureZ = parametersFromFile.minSideCurvatureZ;
            maxSideCurvatureZ = parametersFromFile.maxSideCurvatureZ;

            minSideChineDepth = parametersFromFile.minSideChineDepth;
            maxSideCHineDepth = parametersFromFile.maxSideCHineDepth;
            minThrusterLongPos = parametersFromFile.minThrusterLongPos;
            maxThrusterLongPos = parametersFromFile.maxThrusterLongPos;
            minThrusterVertPos = parametersFromFile.minThrusterVertPos;
            maxThrusterVertPos = parametersFromFile.maxThrusterVertPos;


            //Basic dimnsions
            hullLengthInput.Text = (parametersFromFile.loa).ToString();
            maxBeamInput.Text = parametersFromFile.bmax.ToString();
            stemHeightInput.Text = parametersFromFile.hk.ToString();


            //Forefoot, rockers & stem
            forefoot_input.Text = Math.Round(100 * parametersFromFile.forefootx / parametersFromFile.loa,2).ToString();
            rocker_input.Text = parametersFromFile.ar.ToString();
            stemAngle_input.Text = parametersFromFile.ak.ToString();


            // Side Info

            // Beam, position & sheer
            beamAtTransom_input.Text = Math.Round(100 * parametersFromFile.bt / parametersFromFile.bmax,2).ToString();
            maxbeamPos_input.Text = Math.Round(100 * parametersFromFile.bmax_pos / parametersFromFile.loa,2).ToString();
            sheerHeightAtTransom_input.Text = Math.Round(100 * parametersFromFile.ht/parametersFromFile.hk,2).ToString();
            bowFullness_input.Text = (100 * parametersFromFile.bowFullness).ToString();

            //Chines
            lc_input.Text = Math.Round(100 * parametersFromFile.lc / parametersFromFile.loa,2).ToString();
            // Chine height is given as a percentage of the stem height hk.
            chineHeight_input.Text = Math.Round(100 * parametersFromFile.hc/parametersFromFile.hk,2).ToString();
            // Percentages are nested here: chine beam is relative to the transom beam bt, and
            // chine flat is relative to chine beam bc. So bt 2 and bc 1.8 show 90 in the chine
            // beam box.
            chineBeam_input.Text = Math.Round(100 * parametersFromFile.bc/parametersFromFile.bt,2).ToString();
            chineFlat_input.Text = Math.Round(100 * parametersFromFile.chine_flat/parametersFromFile.bc,2).ToString();
            chineAngle_input.Text = parametersFromFile.chine_angle.ToString();
            chineFullness_input.Text = (100 * parametersFromFile.chineFullness).ToString();

            //Deadrise
            bx_input.Text = parametersFromFile.bx.ToString();
            // The deadrise location is shown as a percentage of the chine length lc, as
            // updateGeometry makes it.
            bxLocation_input.Text = Math.Round(100 * parametersFromFile.bxpos / parametersFromFile.lc,2).ToString();
            beta_input.Text = parametersFromFile.beta.ToString();


            //Curvature 
            sideCurvatureYFactor_input.Text = (100 * parametersFromFile.sideCurvature_y).ToString();
            sideCurvatureZFactor_input.Text = (100 * parametersFromFile.sideCurvature_z).ToString();


            // Side chine width and depth are copied as stored, with no scaling.
            sideChineWidth_input.Text = parametersFromFile.sideChineWidth.ToString();
            sideChineDepth_input.Text = parametersFromFile.sideChineHeight.ToString();


            //Thruster, Propeller, Rudder & Shaft
 
            //Thruster
            tunnelDiameter_input.Text = parametersFromFile.tunnelDiameter.ToString();
            // The thruster's longitudinal position is a percentage of loa, and its vertical
            // position a percentage of hk.
            thrusterLongPos_input.Text = Math.Round(100 * parametersFromFile.tunnelLongPos / parametersFromFile.loa, 2).ToString();
            thrusterVerticalPos_input.Text = Math.Round(100 * parametersFromFile.tunnerlVerticalPos / parametersFromFile.hk, 2).ToString();

            //Propeller
            shaftAngle_input.Text = parametersFromFile.shaftAngle.ToString();
            propDiameter_input.Text = parametersFromFile.discDiameter.ToString();
            propDistFromTransom_input.Text = parametersFromFile.discLongPos.ToString();
            propDistFromCL_input.Text = parametersFromFile.discDistFromCl.ToString();
            propHubZ_input.Text = parametersFromFile.hubZ.ToString();
            shaftDiameter_input.Text = parametersFromFile.shaftDiameter.ToString();
            discThickness_input.Text = parametersFromFile.discThickness.ToString();

            //Rudder
            bladeChord_input.Text = parametersFromFile.rudderBladeChord.ToString();
            bladeSpan_input.Text = parametersFromFile.rudderBladeSpan.ToString();
            // Rudder balance and rake are stored as fractions and shown ×100. The rudder lengths
            // are copied unscaled.
            rudderBalance_input.Text = (100 * parametersFromFile.rudderBalance).ToString();
            rudderRake_input.Text = (100 * parametersFromFile.rudderRake).ToString();
            rudderRadius_input.Text = parametersFromFile.rudderRadius.ToString();
            ruddersDistFromTransom_input.Text = parametersFromFile.rudderDistFromTransom.ToString();
            ruddersDistFromCL_input.Text = parametersFromFile.rudderDistFromCL.ToString();

            //Shaft
            bladeThickness_input.Text = parametersFromFile.rudderThickness.ToString();
            rudderShaftDiameter_input.Text = parametersFromFile.rudderShaftDiameter.ToString();
            shaftLength_input.Text = parametersFromFile.rudderShaftLength.ToString();


            //Check Boxes

            straightStemOption.Checked = parametersFromFile.stemIsStraight;
            sideIsCurved_option.Checked = parametersFromFile.sideIsCurved;
            sideHasChine_option.Checked = parametersFromFile.sideHasChine;
            step_option.Checked = parametersFromFile.sideHasStep;
            bowThruster_option.Checked = parametersFromFile.hasBowThruster;
            propOption.Checked = parametersFromFile.hasPropellers;
            rudders_option.Checked = parametersFromFile.hasRudders;
            // Through chineVer_check_CheckedChanged, a change here also copies the flag into the
            // chinever2 field.
            chineVer_check.Checked = parametersFromFile.chinever2;
            
            //Dropdown
            units_option.Text = parametersFromFile.units;


            // This final rebuild runs once every input holds the file's values. The model then
            // matches the complete loaded set, even though earlier handler rebuilds may have seen
            // it half filled.
            updateGeometry();


        }

        private void about_button_Click(object sender, EventArgs e)
        {
            // Each click creates a new about form, shown modeless, with this form passed in.
            aboutForm about = new aboutForm(this);
            about.Show();
        }

        private void resetLimits_button_Click(object sender, EventArgs e)
        {
            // Restores the default limits. Forefoot, chine, transom, beam-position and fullness
            // limits are fractions. Rocker, stem angle, chine angle, Bx and Beta are in the
            // unscaled units of their boxes.
            minForefoot = 0.6;
            maxForefoot = 1;
            minRocker = -5;
            maxRocker = 5;
            minStemAngle = 35;
            maxStemAngle = 90;

            minLc = 0.8;
            maxLc = 1;
            minHc = 0.3;
            maxHc = 0.9;
            minBc = 0.8;
            maxBc = 1;
            minChineFlat = 0.04;
            maxChineFlat = 0.05;
            minChineAngle = -5;
            maxChineAngle = 5;
            minChineFullness = 0.5;
            maxChineFullness = 0.9;
            minXLocation = 0.3;
            maxXLocation = 0.6;
            minBx = 10;
            maxBx = 35;

            minBeta = 10;
            maxBeta = 35;
            minBt = 0.8;
            maxBt = 1.0;
            minMaxBeamPos = 0.5;
            maxMaxBeamPos = 0.85;
            minHt = 0.5;
            maxHt = 1.0;
            minBowFullness = 0.5;
            maxBowFullness = 0.8;

            minSideCurvatureY = 0;
            maxSideCurvatureY = 0.05;
            minSideCurvatureZ = -0.2;
            maxSideCurvatureZ = 0.2;

            // The step, side chine and thruster limits are reset on a 0 to 100 scale rather than
            // as fractions.
            minStepPos = 0;
            maxStepPos = 100;
            minStepDepth = 0;
            maxStepDepth = 100;
            minSideChineDepth = 0;
            maxSideCHineDepth = 100;
            minThrusterLongPos = 0;
            maxThrusterLongPos = 100;
            minThrusterVertPos = 0;
            maxThrusterVertPos = 100;

            // The slider ranges are updated from the new limits before the rebuild runs.
            adjustSliderLimits();
            updateGeometry();
        }

        private void autoRange_option_CheckedChanged(object sender, EventArgs e)
        {
            // Auto range disables the manual min and max inputs for the Gaussian colour range, and
            // unchecking it enables them again.
            if (autoRange_option.Checked)
            {
                gaussMax_input.Enabled = false;
                gaussMin_input.Enabled = false;
            }
                
            else
            {
                gaussMax_input.Enabled = true;
                gaussMin_input.Enabled = true;
            }

            updateGeometry();
        }

        private void chineVer_check_CheckedChanged(object sender, EventArgs e)
        {
            // The choice is stored in the chinever2 field before the rebuild, so code that reads
            // that field during updateGeometry sees the new state.
            chinever2 = chineVer_check.Checked;
            updateGeometry();
        }

        private void forefootVer2_check_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing is stored here; the rebuild is the handler's only effect.
            updateGeometry();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal. base.Dispose always
            // runs, so the form's controls are released either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
