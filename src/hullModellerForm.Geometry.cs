/*
 * Builds a planing-hull model from the form's inputs, previews it in the Rhino viewport, and can
 * write it into the Rhino document. updateGeometry is the hub. parseValues fills the *_inputval
 * fields, which are scaled into a new hullParameters, and a planinghull is built from those
 * parameters. The display caches are then cleared and refilled for each checked option, the view
 * is redrawn and a dimension report is written. Every handler for text boxes, sliders, side
 * options, surface colour and transparency ends by calling updateGeometry.
 * drawGeometry_button_Click reuses the pHull and the id arrays sized by the last update, and
 * applyLimits_button_Click stores slider limits that the next update copies into the parameters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using Rhino.Input.Custom;
using Rhino.Collections;
using Rhino.ApplicationSettings;

using System.Xml.Serialization;


namespace paraCraft2
{
    public partial class hullModellerForm : Form
    {
        /// <summary>
        /// Rebuilds everything shown from the current form state. It is the only place in this
        /// document where pHull and parameters are replaced, and it sizes the station, waterline
        /// and buttock id arrays that the draw button later indexes.
        /// </summary>
        void updateGeometry()
        {
            // Must run first, because every *_inputval field read below comes from it.
            parseValues();

            // A fresh hullParameters on every call, so nothing from an earlier update carries over
            // except what is copied here.
            parameters = new hullParameters();

            parameters.units = units_option.Text;

            parameters.loa = loa_inputval;
            parameters.bmax = bmax_inputval;
            parameters.hk = hk_inputval;
            // Many inputs are fractions of a base dimension. With loa 12 and a forefoot fraction
            // of 0.25, forefootx is 3.
            parameters.forefootx = parameters.loa * foreFoot_inputval;

            parameters.ar = rocker_inputval;
            parameters.ak = stemAngle_inputval;
            parameters.stemIsStraight = stemIsStraight_inputval;

            // bt has to be set before bc, which scales it. With bmax 4, a bt fraction of 0.9 and a
            // bc fraction of 0.8, bt is 3.6 and bc is 2.88.
            parameters.bt = parameters.bmax * bt_inputval;

            // The maximum-beam position is stored as a length along loa, not as a fraction.
            parameters.bmax_pos = parameters.loa * maxBeamPos_inputval;

            // ht is a fraction of hk, and stepDepth below is a fraction of ht, so this line must
            // come first.
            parameters.ht = parameters.hk * ht_inputval;
            parameters.bowFullness = bowFullness_inputval;

            // lc is set before bxpos, because bxpos is a fraction of lc rather than of loa.
            parameters.lc = parameters.loa * lc_inputval;
            parameters.hc = parameters.hk * hc_inputval;
            // bc scales bt, which already scales bmax, so the chine beam depends on three inputs.
            parameters.bc = parameters.bt * bc_inputval;
            parameters.chineFullness = chineFullness_inputval;

            parameters.bx = bx_inputval;
            // With lc 9 and a location fraction of 0.5, bxpos is 4.5.
            parameters.bxpos = parameters.lc * xLocation_inputval;

            parameters.beta = beta_inputval;

            // chine_flat is a fraction of bc, so it also moves when bt or bmax change.
            parameters.chine_flat = parameters.bc * cflat_inputval;
            parameters.chine_angle = chineAngle_inputval;

            parameters.sideCurvature_y = sideCurvatureY_inputval;
            parameters.sideCurvature_z = sideCurvatureZ_inputval;

            parameters.sideChineWidth = sideChineWidth_inputval;
            parameters.sideChineHeight = sideChineDepth_inputval;

            // Step inputs are percentages, hence the extra 0.01. With ht 1.6 and a step depth of
            // 25, stepDepth is 0.4. With loa 12 and a step position of 40, stepPos is 4.8.
            parameters.stepDepth = parameters.ht * stepDepth_inputval * 0.01;
            parameters.stepAngle = stepAngle_inputval;
            parameters.stepPos = parameters.loa * stepPos_inputval * 0.01;

            parameters.tunnelDiameter = tunnelDiameter_inputval;
            // Thruster positions are percentages of loa and hk, taken from the input fields
            // directly. A value of 30 with loa 12 gives 3.6.
            parameters.tunnelLongPos = thrusterLongPos_inputval * loa_inputval * 0.01;
            parameters.tunnerlVerticalPos = thrusterVertPos_inputval * hk_inputval * 0.01;

            // Propeller, rudder and tunnel-diameter values pass through unscaled.
            parameters.shaftAngle = shaftAngle_inputval;
            parameters.shaftDiameter = shaftDiameter_inputval;
            parameters.discDistFromCl = discDistFromCL_inputval;
            parameters.discLongPos = discDistFromTransom_inputval;
            parameters.hubZ = discHubZ_inputval;
            parameters.discDiameter = discDiameter_inputval;
            parameters.discThickness = discThickness_inputval;

            parameters.rudderBladeChord = rudderBladeChord_inputval;
            parameters.rudderBladeSpan = rudderBladeSpan_inputval;
            parameters.rudderBalance = rudderBalance_inputval;
            parameters.rudderRake = rudderRake_inputval;
            parameters.rudderRadius = rudderRadius_inputval;
            parameters.rudderDistFromTransom = rudderDistFromTransom_inputval;
            parameters.rudderDistFromCL = rudderDistFromCL_inputval;
            parameters.rudderThickness = rudderThickness_inputval;
            parameters.rudderShaftLength = rudderShaftLength_inputval;
            parameters.rudderShaftDiameter = rudderShaftDiameter_inputval;

            // The side-shape flags come from the check boxes, which the two side option handlers
            // keep from being on together.
            parameters.sideIsCurved = sideIsCurved_inputval;
            parameters.sideHasChine = sideHasChine_inputval;
            parameters.sideHasStep = sideHasStep_inputval;

            parameters.hasBowThruster = hasBowThruster_inputval;
            parameters.hasPropellers = hasProps_inputval;
            parameters.hasRudders = hasRudders_inputval;

            parameters.chinever2 = chinever2;
            parameters.forefoot2 = forefoot2;

            // The limit pairs set in applyLimits_button_Click are copied as stored: fractions for
            // ratio parameters and plain values for angles.
            parameters.minForefoot = minForefoot;
            parameters.maxForefoot = maxForefoot;

            parameters.minRocker = minRocker;
            parameters.maxRocker = maxRocker;

            parameters.minStemAngle = minStemAngle;
            parameters.maxStemAngle = maxStemAngle;

            parameters.minLc = minLc;
            parameters.maxLc = maxLc;

            parameters.minHc = minHc;
            parameters.maxHc = maxHc;

            parameters.minBc = minBc;
            parameters.maxBc = maxBc;

            parameters.minChineFlat = minChineFlat;
            parameters.maxChineFlat = maxChineFlat;

            parameters.minChineAngle = minChineAngle;
            parameters.maxChineAngle = maxChineAngle;

            parameters.minChineFullness = minChineFullness;
            parameters.maxChineFullness = maxChineFullness;

            parameters.minXLocation = minXLocation;
            parameters.maxXLocation = maxXLocation;

            parameters.minBx = minBx;
            parameters.maxBx = maxBx;

            parameters.minBeta = minBeta;
            parameters.maxBeta = maxBeta;

            parameters.minBt = minBt;
            parameters.maxBt = maxBt;

            parameters.minMaxBeamPos = minMaxBeamPos;
            parameters.maxMaxBeamPos = maxMaxBeamPos;

            parameters.minHt = minHt;
            parameters.maxHt = maxHt;

            parameters.minBowFullness = minBowFullness;
            parameters.maxBowFullness = maxBowFullness;

            parameters.minSideCurvatureY = minSideCurvatureY;
            parameters.maxSideCurvatureY = maxSideCurvatureY;

            parameters.minSideCurvatureZ = minSideCurvatureZ;
            parameters.maxSideCurvatureZ = maxSideCurvatureZ;

            parameters.minSideChineDepth = minSideChineDepth;
            parameters.maxSideCHineDepth = maxSideCHineDepth;

            parameters.minThrusterLongPos = minThrusterLongPos;
            parameters.maxThrusterLongPos = maxThrusterLongPos;

            parameters.minThrusterVertPos = minThrusterVertPos;
            parameters.maxThrusterVertPos = maxThrusterVertPos;

            // The hull built here is the source for every preview below and for
            // drawGeometry_button_Click until the next update.
            pHull = new planinghull(parameters);

            // Each display group gets its own attributes. Curves are red, hull, gear and rudders
            // take srfColor or gearColor with the slider transparency, and curves, analysis
            // meshes, stations, waterlines and buttocks use a fixed transparency of 1.0.
            ObjectAttributes curveAttr = new ObjectAttributes();
            curveAttr.ColorSource = ObjectColorSource.ColorFromObject;
            curveAttr.ObjectColor = System.Drawing.Color.Red;
            PreviewAttributes curvAttrib = new PreviewAttributes(curveAttr);
            curvAttrib.Transparency = 1.0;

            ObjectAttributes att = new ObjectAttributes();
            att.ColorSource = ObjectColorSource.ColorFromObject;
            att.ObjectColor = srfColor;
            PreviewAttributes hullAttrib = new PreviewAttributes(att);
            hullAttrib.Transparency = srfTransparency;

            ObjectAttributes att2 = new ObjectAttributes();
            att2.ColorSource = ObjectColorSource.ColorFromObject;
            // No object colour is set for the analysis meshes.
            PreviewAttributes meshAttrib = new PreviewAttributes(att2);
            meshAttrib.Transparency = 1.0;


            ObjectAttributes shaftgearAttr = new ObjectAttributes();
            shaftgearAttr.ColorSource = ObjectColorSource.ColorFromObject;
            shaftgearAttr.ObjectColor = gearColor;
            PreviewAttributes shaftgearAttrib = new PreviewAttributes(shaftgearAttr);
            shaftgearAttrib.Transparency = srfTransparency;

            ObjectAttributes rudderAttr = new ObjectAttributes();
            rudderAttr.ColorSource = ObjectColorSource.ColorFromObject;
            rudderAttr.ObjectColor = gearColor;
            PreviewAttributes rudderAttrib = new PreviewAttributes(rudderAttr);
            rudderAttrib.Transparency = srfTransparency;

            ObjectAttributes stationAttribute = new ObjectAttributes();
            stationAttribute.ColorSource = ObjectColorSource.ColorFromObject;
            stationAttribute.ObjectColor = stationsColor;
            PreviewAttributes stationAttrib = new PreviewAttributes(stationAttribute);
            stationAttrib.Transparency = 1.0;

            ObjectAttributes wlAttribute = new ObjectAttributes();
            wlAttribute.ColorSource = ObjectColorSource.ColorFromObject;
            wlAttribute.ObjectColor = wlColor;
            PreviewAttributes wlAttrib = new PreviewAttributes(wlAttribute);
            wlAttrib.Transparency = 1.0;

            ObjectAttributes butAttribute = new ObjectAttributes();
            butAttribute.ColorSource = ObjectColorSource.ColorFromObject;
            butAttribute.ObjectColor = buttockColor;
            PreviewAttributes butAttrib = new PreviewAttributes(butAttribute);
            butAttrib.Transparency = 1.0;

            //clear all preview dispaly caches
            srfDisplay.Clear();
            // Clearing all eight caches first means an option that is now unchecked leaves nothing
            // from the previous update on screen.
            analysisDisplay.Clear();
            gearDisplay.Clear();
            rudderDisplay.Clear();
            crvDisplay.Clear();
            stDisplay.Clear();
            wlDisplay.Clear();
            buttockDisplay.Clear();
            //display curves or not
            if (showCurves_option.Checked)
            {
                // Any exception while building or adding curves is swallowed, so the preview keeps
                // the curves added before the failure and the update carries on. Only the first
                // forefoot curve and item 3 of the transom section are shown.
                try
                {
                    crvDisplay.Add(pHull.getKeelCurve(), curvAttrib);
                    crvDisplay.Add(pHull.getForefootCurves()[0], curvAttrib);
                    crvDisplay.Add(pHull.getInnerChineCurve(), curvAttrib);
                    crvDisplay.Add(pHull.getOuterChineCurve(), curvAttrib);
                    crvDisplay.Add(pHull.getSheerCurve(), curvAttrib);
                    crvDisplay.Add(pHull.getTransomSection()[3], curvAttrib);
                    // The two side chine curves are requested only when the side has a chine,
                    // because this flag gates them.
                    if (this.parameters.sideHasChine)
                    {
                        crvDisplay.Add(pHull.getSideChineCurves()[0], curvAttrib);
                        crvDisplay.Add(pHull.getSideChineCurves()[1], curvAttrib);
                    }
                }
                catch
                {

                }
            }

            //diaplay curvature analysis or not
            if (gaussMap_option.Checked)
            {
                // Both bounds start at zero, and TryParse also leaves zero when the text is not a
                // number, so unreadable text gives a zero bound.
                double gaussMin = 0.0, gaussMax = 0.0;
                try
                {
                    // Starts from the default analysis state and switches it to Gaussian
                    // curvature.
                    Rhino.ApplicationSettings.CurvatureAnalysisSettingsState analysisState = Rhino.ApplicationSettings.CurvatureAnalysisSettings.GetDefaultState();
                    analysisState.Style = Rhino.ApplicationSettings.CurvatureAnalysisSettings.CurvatureStyle.Gaussian;
                    if (autoRange_option.Checked)
                    {
                        // The automatic range is computed from a mesh of the full hull and written
                        // back into the two boxes, so turning auto range off later starts from
                        // those numbers.
                        Rhino.ApplicationSettings.CurvatureAnalysisSettings.CalculateCurvatureAutoRange(Mesh.CreateFromBrep(pHull.getBasicHullModel()), ref analysisState);
                        gaussMin_input.Text = analysisState.GaussRange.Min.ToString();
                        gaussMax_input.Text = analysisState.GaussRange.Max.ToString();
                    }
                    else
                    {
                        double.TryParse(gaussMin_input.Text, out gaussMin);
                        double.TryParse(gaussMax_input.Text, out gaussMax);
                        // The manual range is used as typed, even when min is larger than max.
                        analysisState.GaussRange = new Interval(gaussMin, gaussMax);
                    }
                    // The analysis is always built on the full hull, even in half-model mode. The
                    // first four returned meshes are added, and if fewer come back the index
                    // throws into the empty catch, leaving those already added.
                    Mesh[] analysisMeshs = Rhino.Geometry.Brep.CreateCurvatureAnalysisMesh(pHull.getBasicHullModel(), analysisState);
                    analysisDisplay.Add(analysisMeshs[0], meshAttrib);
                    analysisDisplay.Add(analysisMeshs[1], meshAttrib);
                    analysisDisplay.Add(analysisMeshs[2], meshAttrib);
                    analysisDisplay.Add(analysisMeshs[3], meshAttrib);
                }
                catch
                {

                }
            }

            //display surfaces or not
            if (showSurfaces_option.Checked)
            {
                try
                {
                    if (halfModel_option.Checked)
                    {
                        // The half model and the full model come from separate pHull methods and
                        // are never shown together.
                        srfDisplay.Add(pHull.getHalfBasicModel(), hullAttrib);
                    }
                    else
                        srfDisplay.Add(pHull.getBasicHullModel(), hullAttrib);
                }
                catch (Exception error)
                {
                    // Surface failures are the only ones reported to the user, with the exception
                    // text. Gear and rudders below are still attempted.
                    MessageBox.Show("Unable to create surfaces. Please check your parameters!\n" + error);
                }

                // Propellers and rudders are previewed only inside the surfaces option. The half
                // model shows items 0 and 1 of each array, and the full model shows items 0 to 3.
                // getShaftGear is called once for each item added.
                if (propOption.Checked)  //display propellers
                {
                    try
                    {
                        if (halfModel_option.Checked)
                        {
                            gearDisplay.Add(pHull.getShaftGear()[0], shaftgearAttrib);
                            gearDisplay.Add(pHull.getShaftGear()[1], shaftgearAttrib);
                        }
                        else
                        {
                            gearDisplay.Add(pHull.getShaftGear()[0], shaftgearAttrib);
                            gearDisplay.Add(pHull.getShaftGear()[1], shaftgearAttrib);
                            gearDisplay.Add(pHull.getShaftGear()[2], shaftgearAttrib);
                            gearDisplay.Add(pHull.getShaftGear()[3], shaftgearAttrib);
                        }
                    }
                    catch
                    {
                    }

                }

                // The rudder preview follows the same half or full split as the gear. Failures are
                // swallowed and leave the rudders added so far.
                if (rudders_option.Checked)  //display rudders
                {
                    try
                    {
                        if (halfModel_option.Checked)
                        {
                            rudderDisplay.Add(pHull.getRudders()[0], rudderAttrib);
                            rudderDisplay.Add(pHull.getRudders()[1], rudderAttrib);
                        }
                        if (!halfModel_option.Checked)
                        {
                            rudderDisplay.Add(pHull.getRudders()[0], rudderAttrib);
                            rudderDisplay.Add(pHull.getRudders()[1], rudderAttrib);
                            rudderDisplay.Add(pHull.getRudders()[2], rudderAttrib);
                            rudderDisplay.Add(pHull.getRudders()[3], rudderAttrib);
                        }
                    }
                    catch { }

                }
            }
            if (stations_option.Checked)
            {
                // The station ids are kept across updates, resized to the count, so the next draw
                // replaces the stations drawn before.
                Curve[] stations = pHull.getStations(numOfStations_inputval);
                Array.Resize(ref stations_guid, numOfStations_inputval);
                // Stations are indexed from zero up to the requested count in the array returned
                // by getStations.
                for (int i = 0; i < numOfStations_inputval; i++)
                {
                    stDisplay.Add(stations[i], stationAttrib);
                }
            }

            if (waterlines_option.Checked)
            {
                // The waterlines are computed once here and indexed by the count below.
                Curve[] waterlines = pHull.getWaterlines(waterlineDistance_inputval);
                // The waterline count is the stem height divided by the spacing, truncated (hk 2.0
                // and spacing 0.3 give 6), but never more than the contours returned: a plane that
                // only touches the hull gives none. The same count is used when drawing.
                int wlnum = Math.Min((int)(hk_inputval / waterlineDistance_inputval), waterlines.Length);  // number of waterlines
                Array.Resize(ref waterlines_guid, wlnum);
                for (int i = 0; i < wlnum; i++)
                {
                    wlDisplay.Add(waterlines[i], wlAttrib);
                }
            }

            if (buttocks_option.Checked)
            {
                Curve[] buttocks = pHull.getButtocks(buttockDistance_inputval);
                // The buttock count spans half the maximum beam. With bmax 3.2 and a spacing of
                // 0.5 it is (int)3.2, which is 3. The draw button repeats this formula against
                // buttocks_guid, which is sized here.
                int butnum = (int)(0.5 * bmax_inputval / buttockDistance_inputval);  // number of buttocks
                Array.Resize(ref buttocks_guid, butnum);
                for (int i = 0; i < butnum; i++)
                {
                    buttockDisplay.Add(buttocks[i], butAttrib);
                }
            }

            // The redraw happens after all caches are refilled, so the viewport never shows a
            // partly cleared set.
            doc.Views.Redraw();

            // Hydrostatics are refreshed only while analysis is on, after the redraw and on every
            // update.
            if (isAnalysisOn)
            {
                analysis.showHydrostatics();
            }

            string report;

            // The unit label depends on the exact text "Metric". Any other text gives feet, and
            // angles are in degrees either way. Values are rounded to two decimals, so 3.14159
            // prints as 3.14, and the tabs line up the columns.
            if (units_option.Text == "Metric")
            {
                report = "Hull length\t\t\t" + (Math.Round(parameters.loa, 2)).ToString() + " m\r\n"
                    + "Max. beam\t\t" + Math.Round(parameters.bmax, 2).ToString() + " m\r\n"
                    + "Max. beam pos.\t\t" + Math.Round(parameters.bmax_pos, 2).ToString() + " m\r\n"
                    + "Beam at transom\t\t" + Math.Round(parameters.bt, 2).ToString() + " m\r\n"
                    + "Stem height\t\t" + Math.Round(parameters.hk, 2).ToString() + " m\r\n"
                    + "Proj. chine length\t\t" + Math.Round(parameters.lc, 2).ToString() + " m\r\n"
                    + "Chine height at stem\t\t" + Math.Round(parameters.hc, 2).ToString() + " m\r\n"
                    + "Chine beam at transom\t" + Math.Round(parameters.bc, 2).ToString() + " m\r\n"
                    + "Chine flat\t\t\t" + Math.Round(parameters.chine_flat, 2).ToString() + " m\r\n"
                    + "Deadrise at transom\t\t" + Math.Round(parameters.beta, 2).ToString() + " deg\r\n"
                    + "x location\t\t\t" + Math.Round(parameters.bxpos, 2).ToString() + " m\r\n"
                    + "Deadrise at x loc.\t\t" + Math.Round(parameters.bx, 2).ToString() + " deg\r\n"
                    + "Rocker angle\t\t" + Math.Round(parameters.ar, 2).ToString() + " deg\r\n";
            }
            else
            {
                report = "Hull length\t\t\t" + (Math.Round(parameters.loa, 2)).ToString() + " ft\r\n"
                    + "Max. beam\t\t" + Math.Round(parameters.bmax, 2).ToString() + " ft\r\n"
                    + "Max. beam pos.\t\t" + Math.Round(parameters.bmax_pos, 2).ToString() + " ft\r\n"
                    + "Beam at transom\t\t" + Math.Round(parameters.bt, 2).ToString() + " ft\r\n"
                    + "Stem height\t\t" + Math.Round(parameters.hk, 2).ToString() + " ft\r\n"
                    + "Proj. chine length\t\t" + Math.Round(parameters.lc, 2).ToString() + " ft\r\n"
                    + "Chine height at stem\t\t" + Math.Round(parameters.hc, 2).ToString() + " ft\r\n"
                    + "Chine beam at transom\t" + Math.Round(parameters.bc, 2).ToString() + " ft\r\n"
                    + "Chine flat\t\t\t" + Math.Round(parameters.chine_flat, 2).ToString() + " ft\r\n"
                    + "Deadrise at transom\t\t" + Math.Round(parameters.beta, 2).ToString() + " deg\r\n"
                    + "x location\t\t\t" + Math.Round(parameters.bxpos, 2).ToString() + " ft\r\n"
                    + "Deadrise at x loc.\t\t" + Math.Round(parameters.bx, 2).ToString() + " deg\r\n"
                    + "Rocker angle\t\t" + Math.Round(parameters.ar, 2).ToString() + " deg\r\n";
            }

            // The report replaces the previous text entirely.
            hulldim_report.Text = report;
        }

        /// <summary>
        /// Every input box change rebuilds the whole preview.
        /// </summary>
        void inputBoxHandler(object sender, EventArgs e)
        {
            updateGeometry();
        }

        /// <summary>
        /// A curved side and a side chine exclude each other. Checking the curved option clears and
        /// disables the side chine option and its depth and width inputs. Unchecking it re-enables
        /// them but leaves the side chine unchecked.
        /// </summary>
        void sideCurvatureOptionHandler(object sender, EventArgs e)
        {
            if (this.sideIsCurved_option.Checked)
            {
                sideChineDepthBar.Enabled = false;
                sideChineDepth_input.Enabled = false;
                sideChineWidth_input.Enabled = false;
                sideHasChine_option.Checked = false;
                sideHasChine_option.Enabled = false;
            }
            else
            {
                sideChineDepthBar.Enabled = true;
                sideChineDepth_input.Enabled = true;
                sideChineWidth_input.Enabled = true;
                sideHasChine_option.Enabled = true;
            }
            updateGeometry();
        }

        /// <summary>
        /// The reverse of the curved-side rule. A side chine clears and disables the curved option
        /// and both curvature sliders and inputs, and unchecking re-enables them without rechecking
        /// curvature.
        /// </summary>
        void sideChineOptionHandler(object sender, EventArgs e)
        {
            if (this.sideHasChine_option.Checked)
            {
                this.sideIsCurved_option.Checked = false;
                this.sideIsCurved_option.Enabled = false;
                sideCurvatureYBar.Enabled = false;
                sideCurvatureZBar.Enabled = false;
                sideCurvatureYFactor_input.Enabled = false;
                sideCurvatureZFactor_input.Enabled = false;
            }
            else
            {
                this.sideIsCurved_option.Enabled = true;
                sideCurvatureYBar.Enabled = true;
                sideCurvatureZBar.Enabled = true;
                sideCurvatureYFactor_input.Enabled = true;
                sideCurvatureZFactor_input.Enabled = true;
            }
            updateGeometry();
        }

        /// <summary>
        /// This one handler rewrites every linked text box from every slider, not just from the
        /// slider that moved. Sliders hold integers scaled by 0.1, so 35 gives "3.5", except chine
        /// flat, which is scaled by 0.01, so 35 gives "0.35". Step, side chine depth and thruster
        /// sliders are copied as whole percentages, which updateGeometry scales by 0.01. Any
        /// exception while writing is swallowed, and the update still runs.
        /// </summary>
        void barHandler(object sender, EventArgs e)
        {
            try
            {
                forefoot_input.Text = (forefootBar.Value * 0.1).ToString();
                rocker_input.Text = (rockerAngleBar.Value * 0.1).ToString();
                stemAngle_input.Text = (stemAngleBar.Value * 0.1).ToString();

                beamAtTransom_input.Text = (transomBeamBar.Value * 0.1).ToString();
                maxbeamPos_input.Text = (maxBeamPosBar.Value * 0.1).ToString();

                sheerHeightAtTransom_input.Text = (transomHeightBar.Value * 0.1).ToString();
                bowFullness_input.Text = (bowFullnessBar.Value * 0.1).ToString();

                lc_input.Text = (chineLengthBar.Value * 0.1).ToString();
                chineHeight_input.Text = (chineHeightBar.Value * 0.1).ToString();
                chineBeam_input.Text = (chineBeamBar.Value * 0.1).ToString();
                chineFlat_input.Text = (chineFlatBar.Value * 0.01).ToString();
                chineAngle_input.Text = (chineAngleBar.Value * 0.1).ToString();
                chineFullness_input.Text = (chineFullnessBar.Value * 0.1).ToString();

                bxLocation_input.Text = (bxLocationBar.Value * 0.1).ToString();
                bx_input.Text = (bxBar.Value * 0.1).ToString();
                beta_input.Text = (betaBar.Value * 0.1).ToString();

                sideCurvatureYFactor_input.Text = (sideCurvatureYBar.Value * 0.1).ToString();
                sideCurvatureZFactor_input.Text = (sideCurvatureZBar.Value * 0.1).ToString();

                stepPos_input.Text = stepPosition_bar.Value.ToString();
                stepDepth_input.Text = stepDepth_bar.Value.ToString();
                stepAngle_input.Text = stepAngle_bar.Value.ToString();
                sideChineDepth_input.Text = sideChineDepthBar.Value.ToString();

                thrusterLongPos_input.Text = thrusterLongPos_bar.Value.ToString();
                thrusterVerticalPos_input.Text = thrusterVerticalPos_bar.Value.ToString();
            }
            catch { }

            updateGeometry();
        }

        void srfcolor_button_Click(object sender, EventArgs e)
        {
            // If the dialog is cancelled the colour is kept, but the preview is rebuilt anyway.
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                srfColor = dlg.Color;
            }
            updateGeometry();
        }

        void transparency_bar_Scroll(object sender, EventArgs e)
        {
            // The slider maps to steps of 0.001, so 500 gives 0.5. It applies to the hull, gear
            // and rudder previews.
            srfTransparency = transparency_bar.Value * 0.001;
            updateGeometry();
        }

        /// <summary>
        /// Writes the current pHull geometry into the document. Each object's stored id is first
        /// passed to Replace, and only when that fails is the geometry added and its new id kept.
        /// </summary>
        void drawGeometry_button_Click(object sender, EventArgs e)
        {
            // When thisIsDemo is set only a message appears, and nothing is written or redrawn.
            if (thisIsDemo)
                MessageBox.Show("This is a demo version of PARACRAFT with limited features.\r\n"
                    + "You need to purchase a full version at www.hulldesign.example in order to draw designs into Rhino3D files.");
            else
            {
                bool ok = false;
                if (showCurves_option.Checked)
                {
                    // Replace returns false when the stored id names no object in the document,
                    // for example before the first draw or after the user deleted it. Add then
                    // creates the object, and the kept id lets the next draw replace it in place.
                    ok = doc.Objects.Replace(keel_guid, pHull.getKeelCurve());
                    if (!ok)
                        keel_guid = doc.Objects.Add(pHull.getKeelCurve());

                    ok = doc.Objects.Replace(forefoot_guid, pHull.getForefootCurves()[0]);
                    if (!ok)
                        forefoot_guid = doc.Objects.Add(pHull.getForefootCurves()[0]);

                    ok = doc.Objects.Replace(sheer_guid, pHull.getSheerCurve());
                    if (!ok)
                        sheer_guid = doc.Objects.Add(pHull.getSheerCurve());

                    ok = doc.Objects.Replace(innerChine_guid, pHull.getInnerChineCurve());
                    if (!ok)
                        innerChine_guid = doc.Objects.Add(pHull.getInnerChineCurve());

                    ok = doc.Objects.Replace(outChine_guid, pHull.getOuterChineCurve());
                    if (!ok)
                        outChine_guid = doc.Objects.Add(pHull.getOuterChineCurve());

                    ok = doc.Objects.Replace(transomSection_guid, pHull.getTransomSection()[3]);
                    if (!ok)
                        transomSection_guid = doc.Objects.Add(pHull.getTransomSection()[3]);

                    // The side chine ids are touched only while the current parameters have a side
                    // chine. Curves drawn earlier stay in the document when the chine is turned
                    // off.
                    if(this.parameters.sideHasChine)
                    {
                        ok = doc.Objects.Replace(sideChine_guid[0], pHull.getSideChineCurves()[0]);
                        if (!ok)
                            sideChine_guid[0] = doc.Objects.Add(pHull.getSideChineCurves()[0]);

                        ok = doc.Objects.Replace(sideChine_guid[1], pHull.getSideChineCurves()[1]);
                        if (!ok)
                            sideChine_guid[1] = doc.Objects.Add(pHull.getSideChineCurves()[1]);
                    }
                }

                if (showSurfaces_option.Checked)
                {
                    // The full and half hull share basicHullSurfaces_guid, so switching the half
                    // option replaces the previous hull instead of adding a second one.
                    if (!this.halfModel_option.Checked)
                    {
                        ok = doc.Objects.Replace(basicHullSurfaces_guid, pHull.getBasicHullModel());
                        if (!ok)
                            basicHullSurfaces_guid = doc.Objects.Add(pHull.getBasicHullModel());
                    }
                    else
                    {
                        ok = doc.Objects.Replace(basicHullSurfaces_guid, pHull.getHalfBasicModel());
                        if (!ok)
                            basicHullSurfaces_guid = doc.Objects.Add(pHull.getHalfBasicModel());
                    }
                }

                // Unlike the preview, gear and rudders are drawn whenever their own option is
                // checked, whether or not surfaces are.
                if (propOption.Checked)  // draw propellers
                {
                    ok = doc.Objects.Replace(gear_guids[0], pHull.getShaftGear()[0]);
                    if (!ok)
                        gear_guids[0] = doc.Objects.Add(pHull.getShaftGear()[0]);

                    ok = doc.Objects.Replace(gear_guids[1], pHull.getShaftGear()[1]);
                    if (!ok)
                        gear_guids[1] = doc.Objects.Add(pHull.getShaftGear()[1]);
                    // In the half model only the first two gear items and the first two rudder
                    // items are drawn, and those drawn earlier at indices 2 and 3 are deleted.
                    if (!this.halfModel_option.Checked)
                    {
                        ok = doc.Objects.Replace(gear_guids[2], pHull.getShaftGear()[2]);
                        if (!ok)
                            gear_guids[2] = doc.Objects.Add(pHull.getShaftGear()[2]);

                        ok = doc.Objects.Replace(gear_guids[3], pHull.getShaftGear()[3]);
                        if (!ok)
                            gear_guids[3] = doc.Objects.Add(pHull.getShaftGear()[3]);
                    }
                    else
                    {
                        // The second argument sets quiet deletion. Ids that name no object are
                        // simply passed along here.
                        doc.Objects.Delete(gear_guids[2], true);
                        doc.Objects.Delete(gear_guids[3], true);
                    }
                }

                // Rudders follow the same pattern as the gear: ids 0 and 1 are always replaced or
                // added, and ids 2 and 3 are either filled or deleted depending on the half
                // option.
                if (rudders_option.Checked)  // draw rudders
                {
                    ok = doc.Objects.Replace(rudder_guids[0], pHull.getRudders()[0]);
                    if (!ok)
                        rudder_guids[0] = doc.Objects.Add(pHull.getRudders()[0]);

                    ok = doc.Objects.Replace(rudder_guids[1], pHull.getRudders()[1]);
                    if (!ok)
                        rudder_guids[1] = doc.Objects.Add(pHull.getRudders()[1]);
                    if (!this.halfModel_option.Checked)
                    {
                        ok = doc.Objects.Replace(rudder_guids[2], pHull.getRudders()[2]);
                        if (!ok)
                            rudder_guids[2] = doc.Objects.Add(pHull.getRudders()[2]);

                        ok = doc.Objects.Replace(rudder_guids[3], pHull.getRudders()[3]);
                        if (!ok)
                            rudder_guids[3] = doc.Objects.Add(pHull.getRudders()[3]);
                    }
                    else
                    {
                        doc.Objects.Delete(rudder_guids[2], true);
                        doc.Objects.Delete(rudder_guids[3], true);
                    }
                }

                // Indexes stations_guid, which only updateGeometry sizes, so the station count
                // must be the same as at the last update. getStations is called again for each
                // Replace and Add.
                if (stations_option.Checked)  // draw stations
                {
                    for (int i = 0; i < numOfStations_inputval; i++)
                    {
                        bool ok2 = false;
                        // The loop body runs exactly once, because ok2 is set at its end. The wait
                        // cursor is shown while each station is written and reset after it.
                        while (!ok2)
                        {
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            ok = doc.Objects.Replace(stations_guid[i], pHull.getStations(numOfStations_inputval)[i]);
                            if (!ok)
                                stations_guid[i] = doc.Objects.Add(pHull.getStations(numOfStations_inputval)[i]);
                            ok2 = true;
                        }
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                }



                if (waterlines_option.Checked)
                {
                    bool ok2 = false;
                    while (!ok2)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // The same count as when previewing, never more than the contours returned,
                        // because waterlines_guid was sized by it in updateGeometry.
                        int wlnum = Math.Min((int)(hk_inputval / waterlineDistance_inputval), pHull.getWaterlines(waterlineDistance_inputval).Length);  // number of waterlines

                        // Each Replace and Add calls getWaterlines again with the same spacing and
                        // takes item i.
                        for (int i = 0; i < wlnum; i++)
                        {
                            ok = doc.Objects.Replace(waterlines_guid[i], pHull.getWaterlines(waterlineDistance_inputval)[i]);
                            if (!ok)
                                waterlines_guid[i] = doc.Objects.Add(pHull.getWaterlines(waterlineDistance_inputval)[i]);
                        }
                        ok2 = true;
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

                if (buttocks_option.Checked)
                {
                    bool ok2 = false;
                    while (!ok2)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        // Uses the same half-beam formula as the preview, so the count matches
                        // buttocks_guid when the spacing and bmax have not changed since the last
                        // update.
                        int butnum = (int)(0.5 * bmax_inputval / buttockDistance_inputval);  // number of buttocks
                        for (int i = 0; i < butnum; i++)
                        {
                            ok = doc.Objects.Replace(buttocks_guid[i], pHull.getButtocks(buttockDistance_inputval)[i]);
                            if (!ok)
                                buttocks_guid[i] = doc.Objects.Add(pHull.getButtocks(buttockDistance_inputval)[i]);
                        }
                        ok2 = true;
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }

                // One redraw after all writes makes the new and replaced objects visible.
                doc.Views.Redraw();
            }
        }

        /// <summary>
        /// Stores the min and max limits for the parameter chosen in the combo box, then lets
        /// adjustSliderLimits apply them. Ratio limits are typed as percentages and stored as
        /// fractions, so 20 becomes 0.2, while rocker, stem, deadrise and chine angle limits are
        /// stored as typed. An index outside 0 to 17 changes nothing, but adjustSliderLimits still
        /// runs.
        /// </summary>
        void applyLimits_button_Click(object sender, EventArgs e)
        {
            switch (parametersCombo.SelectedIndex)
            {
                case 0:
                    // double.Parse throws on text that is not a number. Min is assigned before max
                    // is parsed, so a bad max leaves the new min set, and adjustSliderLimits is
                    // not reached.
                    this.minForefoot = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxForefoot = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                // Angle limits get no percentage scaling.
                case 1:
                    this.minRocker = double.Parse(minLimitBox.Text);
                    this.maxRocker = double.Parse(maxLimitBox.Text);
                    break;
                case 2:
                    this.minStemAngle = double.Parse(minLimitBox.Text);
                    this.maxStemAngle = double.Parse(maxLimitBox.Text);
                    break;
                case 3:
                    this.minLc = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxLc = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 4:
                    this.minHc = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxHc = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 5:
                    this.minBc = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxBc = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                // Chine flat limits are stored as fractions, while its slider text is scaled by
                // 0.01 in barHandler.
                case 6:
                    this.minChineFlat = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxChineFlat = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 7:
                    this.minChineFullness = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxChineFullness = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 8:
                    this.minXLocation = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxXLocation = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 9:
                    this.minBx = double.Parse(minLimitBox.Text);
                    this.maxBx = double.Parse(maxLimitBox.Text);
                    break;
                case 10:
                    this.minBeta = double.Parse(minLimitBox.Text);
                    this.maxBeta = double.Parse(maxLimitBox.Text);
                    break;
                case 11:
                    this.minBt = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxBt = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 12:
                    this.minMaxBeamPos = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxMaxBeamPos = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 13:
                    this.minHt = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxHt = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 14:
                    this.minBowFullness = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxBowFullness = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 15:
                    this.minSideCurvatureY = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxSideCurvatureY = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                case 16:
                    this.minSideCurvatureZ = double.Parse(minLimitBox.Text) * 0.01;
                    this.maxSideCurvatureZ = double.Parse(maxLimitBox.Text) * 0.01;
                    break;
                // The last combo entry is the chine angle, stored unscaled like the other angles.
                case 17:
                    this.minChineAngle = double.Parse(minLimitBox.Text);
                    this.maxChineAngle = double.Parse(maxLimitBox.Text);
                    break;
            }
            // Runs after every apply, so the sliders take the new range before the next change
            // triggers updateGeometry, which copies these fields into the parameters.
            adjustSliderLimits();
        }
    }
}
