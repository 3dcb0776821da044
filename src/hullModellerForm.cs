/*
 * A Windows Forms panel for a Rhino plugin that turns typed hull design inputs into numbers and
 * keeps its text boxes and sliders in step. The constructor binds eight preview conduits to the
 * active document, sets up the sliders and does a first build through updateGeometry. parseValues
 * reads every text box and check box into the *_inputval fields and scales the percent inputs to
 * fractions. It then clamps each ranged value to its min/max field, writes any clamped value back
 * to its box, and moves the matching slider. The fields are shared state: parseValues fills them,
 * and the other members of the partial class read them afterwards.
 */
using System.Linq;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using MathNet.Numerics.LinearAlgebra;
using AppSoftware.LicenceEngine.KeyVerification;

namespace paraCraft2
{
    public partial class hullModellerForm : Form
    {
        // Values read from the form by parseValues. Percent inputs are held as fractions.
        private double loa_inputval, bmax_inputval, hk_inputval, foreFoot_inputval, rocker_inputval, stemAngle_inputval;
        /// <summary>
        /// Beam at transom, max-beam position, transom sheer height and bow fullness are typed as
        /// percents and divided by 100 in parseValues, so their limits below are fractions too.
        /// </summary>
        private double bt_inputval, maxBeamPos_inputval, ht_inputval, bowFullness_inputval;
        /// <summary>
        /// Chine flat is the one percent input whose slider uses a factor of 10000 rather than
        /// 1000. Its limits span only 0.04 to 0.05, and a factor of 1000 would leave just 40 to 50
        /// slider steps.
        /// </summary>
        private double lc_inputval, hc_inputval, bc_inputval, cflat_inputval, chineAngle_inputval, chineFullness_inputval;
        /// <summary>
        /// bx and beta keep the units typed in the box, and their sliders use a factor of 10.
        /// xLocation is a percent scaled to a fraction.
        /// </summary>
        private double bx_inputval, xLocation_inputval, beta_inputval;
        /// <summary>
        /// All four are parsed, but parseValues clamps only the Y and Z factors and the chine
        /// depth. Side chine width is passed on as typed.
        /// </summary>
        private double sideCurvatureY_inputval, sideCurvatureZ_inputval, sideChineWidth_inputval, sideChineDepth_inputval;
        /// <summary>
        /// stepAngle_inputval is overwritten from its slider after parsing, so the number typed in
        /// its box has no effect.
        /// </summary>
        private double stepPos_inputval, stepDepth_inputval, stepAngle_inputval;
        /// <summary>
        /// Parsed with NumberStyles.Integer, so a decimal such as "12.5" fails and leaves 0.
        /// </summary>
        private int numOfStations_inputval;
        /// <summary>
        /// These spacings are parsed but not range-checked here. An empty box gives 0.
        /// </summary>
        private double waterlineDistance_inputval, buttockDistance_inputval;
        /// <summary>
        /// Tunnel diameter and shaft angle are only parsed. The two thruster positions are clamped
        /// to 0..100 in the units typed.
        /// </summary>
        private double tunnelDiameter_inputval, thrusterLongPos_inputval, thrusterVertPos_inputval, shaftAngle_inputval;
        /// <summary>
        /// Propeller values are parsed as typed, with no scaling and no clamping in parseValues.
        /// </summary>
        private double discDiameter_inputval, discDistFromTransom_inputval, discDistFromCL_inputval, discHubZ_inputval, shaftDiameter_inputval, discThickness_inputval;
        /// <summary>
        /// Of the rudder values, only balance and rake are divided by 100. None is clamped here.
        /// </summary>
        private double rudderBladeChord_inputval, rudderBladeSpan_inputval, rudderBalance_inputval, rudderRake_inputval, rudderRadius_inputval;
        private double rudderDistFromTransom_inputval, rudderDistFromCL_inputval, rudderThickness_inputval, rudderShaftDiameter_inputval, rudderShaftLength_inputval;
        /// <summary>
        /// Copied straight from check boxes on every parse, so they always match the form.
        /// </summary>
        private bool stemIsStraight_inputval, sideIsCurved_inputval, sideHasChine_inputval, sideHasStep_inputval;
        private bool hasBowThruster_inputval, hasProps_inputval, hasRudders_inputval;
        private bool chinever2 = false, forefoot2 = false;

        // Limits of the inputs, the same defaults as resetLimits_button_Click.
        private double minForefoot = 0.6, maxForefoot = 1;
        /// <summary>
        /// Rocker, stem angle, chine angle, bx and beta are not scaled, so their limits are in the
        /// units typed. Their sliders use a factor of 10: stem angle 35..90 maps to 350..900.
        /// </summary>
        private double minRocker = -5, maxRocker = 5;
        private double minStemAngle = 35, maxStemAngle = 90;
        private double minLc = 0.8, maxLc = 1;
        private double minHc = 0.3, maxHc = 0.9;
        private double minBc = 0.8, maxBc = 1;
        /// <summary>
        /// Scaled into the chine flat slider by 10000, giving 400..500.
        /// </summary>
        private double minChineFlat = 0.04, maxChineFlat = 0.05;
        private double minChineAngle = -5, maxChineAngle = 5;
        private double minChineFullness = 0.5, maxChineFullness = 0.9;
        private double minXLocation = 0.3, maxXLocation = 0.6;
        private double minBx = 10, maxBx = 35;
        private double minBeta = 10, maxBeta = 35;
        private double minBt = 0.8, maxBt = 1.0;
        private double minMaxBeamPos = 0.5, maxMaxBeamPos = 0.85;
        private double minHt = 0.5, maxHt = 1.0;
        private double minBowFullness = 0.5, maxBowFullness = 0.8;
        /// <summary>
        /// With the factor of 1000, side curvature Y maps to a slider range of 0..50, and Z maps to
        /// -200..200.
        /// </summary>
        private double minSideCurvatureY = 0, maxSideCurvatureY = 0.05;
        private double minSideCurvatureZ = -0.2, maxSideCurvatureZ = 0.2;
        /// <summary>
        /// Step position and depth, side chine depth and thruster positions are compared unscaled.
        /// Their sliders take the value truncated to an int, so the slider range must cover 0..100
        /// or setting Value throws.
        /// </summary>
        private double minStepPos = 0, maxStepPos = 100;
        private double minStepDepth = 0, maxStepDepth = 100;
        private double minSideChineDepth = 0, maxSideCHineDepth = 100;
        private double minThrusterLongPos = 0, maxThrusterLongPos = 100;
        private double minThrusterVertPos = 0, maxThrusterVertPos = 100;

        /// <summary>
        /// Not assigned in the constructor or in parseValues.
        /// </summary>
        private hullParameters parameters;
        private planinghull pHull;
        /// <summary>
        /// Taken once from RhinoDoc.ActiveDoc. All conduits are tied to this document even if
        /// another one becomes active later.
        /// </summary>
        private RhinoDoc doc;

        // Preview caches, one per kind of drawing, so each can be cleared on its own.
        private PreviewDisplayConduit srfDisplay, analysisDisplay, gearDisplay, rudderDisplay;
        private PreviewDisplayConduit crvDisplay, stDisplay, wlDisplay, buttockDisplay;

        /// <summary>
        /// Separate colours for surfaces, gear, stations, waterlines and buttocks, one for each
        /// kind of preview.
        /// </summary>
        private System.Drawing.Color srfColor = System.Drawing.Color.LightSteelBlue;
        private System.Drawing.Color gearColor = System.Drawing.Color.DimGray;
        private System.Drawing.Color stationsColor = System.Drawing.Color.Blue;
        private System.Drawing.Color wlColor = System.Drawing.Color.Green;
        private System.Drawing.Color buttockColor = System.Drawing.Color.Magenta;
        // Matches the transparency slider's starting value of 0 (opaque).
        private double srfTransparency = 0.0;

        // Ids of the objects drawn into the document, so a new draw replaces them.
        private System.Guid keel_guid, forefoot_guid, sheer_guid, innerChine_guid, outChine_guid, transomSection_guid, basicHullSurfaces_guid;
        /// <summary>
        /// Holds two ids.
        /// </summary>
        private System.Guid[] sideChine_guid = new System.Guid[2];
        /// <summary>
        /// Fixed at four ids each, for gear and for rudders.
        /// </summary>
        private System.Guid[] gear_guids = new System.Guid[4];
        private System.Guid[] rudder_guids = new System.Guid[4];
        /// <summary>
        /// Start as empty arrays rather than null, so Length and foreach on them need no null check
        /// before the first draw.
        /// </summary>
        private System.Guid[] stations_guid = new System.Guid[0];
        private System.Guid[] waterlines_guid = new System.Guid[0];
        private System.Guid[] buttocks_guid = new System.Guid[0];

        /// <summary>
        /// Field that can hold an analysisForm instance. Neither the constructor nor parseValues
        /// assigns it.
        /// </summary>
        private planing_hull_modeller.analysisForm analysis;
        /// <summary>
        /// Set and cleared by the analysis window while it is open.
        /// </summary>
        public bool isAnalysisOn = false;
        /// <summary>
        /// Demo mode until the about window validates a licence key.
        /// </summary>
        public bool thisIsDemo = true;

        /// <summary>
        /// Builds the form controls first, because adjustSliderLimits and updateGeometry both run
        /// against those controls before the constructor returns.
        /// </summary>
        public hullModellerForm()
        {
            InitializeComponent();

            // Every conduit below is created from this same document, so each can be enabled or
            // cleared on its own while all draw into one view.
            doc = RhinoDoc.ActiveDoc;
            srfDisplay = new PreviewDisplayConduit(doc);
            analysisDisplay = new PreviewDisplayConduit(doc);
            gearDisplay = new PreviewDisplayConduit(doc);
            rudderDisplay = new PreviewDisplayConduit(doc);
            crvDisplay = new PreviewDisplayConduit(doc);
            stDisplay = new PreviewDisplayConduit(doc);
            wlDisplay = new PreviewDisplayConduit(doc);
            buttockDisplay = new PreviewDisplayConduit(doc);

            // The sliders take the limits before the first build, which draws the default hull.
            adjustSliderLimits();
            updateGeometry();
        }

        /// <summary>
        /// Reads, scales, clamps and mirrors every input into the fields. It keeps no result other
        /// than those fields, so callers must run it before using the *_inputval values. A value
        /// that fails to parse becomes 0. For a ranged field, that 0 is then raised to its minimum
        /// and written back to the box.
        /// </summary>
        private void parseValues()
        {
            //Adjust slider values according to users input
            adjustSliderLimits();

            //Parse inputs and save them in variables
            double.TryParse(hullLengthInput.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out loa_inputval);
            double.TryParse(maxBeamInput.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out bmax_inputval);
            double.TryParse(stemHeightInput.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out hk_inputval);
            double.TryParse(forefoot_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out foreFoot_inputval);
            double.TryParse(rocker_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rocker_inputval);
            double.TryParse(stemAngle_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out stemAngle_inputval);

            double.TryParse(beamAtTransom_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out bt_inputval);
            double.TryParse(maxbeamPos_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out maxBeamPos_inputval);
            double.TryParse(sheerHeightAtTransom_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out ht_inputval);
            double.TryParse(bowFullness_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out bowFullness_inputval);

            double.TryParse(lc_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out lc_inputval);
            double.TryParse(chineHeight_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out hc_inputval);
            double.TryParse(chineBeam_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out bc_inputval);
            double.TryParse(chineFlat_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out cflat_inputval);
            double.TryParse(chineAngle_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out chineAngle_inputval);
            double.TryParse(chineFullness_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out chineFullness_inputval);

            double.TryParse(bx_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out bx_inputval);
            double.TryParse(bxLocation_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out xLocation_inputval);
            double.TryParse(beta_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out beta_inputval);

            double.TryParse(sideCurvatureYFactor_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out sideCurvatureY_inputval);
            double.TryParse(sideCurvatureZFactor_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out sideCurvatureZ_inputval);
            double.TryParse(sideChineWidth_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out sideChineWidth_inputval);
            double.TryParse(sideChineDepth_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out sideChineDepth_inputval);


            double.TryParse(stepPos_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out stepPos_inputval);
            double.TryParse(stepDepth_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out stepDepth_inputval);
            double.TryParse(stepAngle_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out stepAngle_inputval);

            //advanced
            int.TryParse(numOfStations_input.Text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.CurrentCulture, out numOfStations_inputval);
            double.TryParse(waterlineDistance_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out waterlineDistance_inputval);
            double.TryParse(buttockDistance_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out buttockDistance_inputval);

            //Maxipropeller tunnel
            double.TryParse(tunnelDiameter_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out tunnelDiameter_inputval);
            double.TryParse(thrusterLongPos_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out thrusterLongPos_inputval);
            double.TryParse(thrusterVerticalPos_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out thrusterVertPos_inputval);
            double.TryParse(shaftAngle_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out shaftAngle_inputval);

            //propellers
            double.TryParse(propDiameter_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out discDiameter_inputval);
            double.TryParse(propDistFromTransom_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out discDistFromTransom_inputval);
            double.TryParse(propDistFromCL_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out discDistFromCL_inputval);
            double.TryParse(propHubZ_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out discHubZ_inputval);
            double.TryParse(shaftDiameter_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out shaftDiameter_inputval);
            double.TryParse(discThickness_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out discThickness_inputval);

            //Rudders
            double.TryParse(bladeChord_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderBladeChord_inputval);
            double.TryParse(bladeSpan_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderBladeSpan_inputval);
            double.TryParse(rudderBalance_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderBalance_inputval);
            double.TryParse(rudderRake_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderRake_inputval);
            double.TryParse(rudderRadius_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderRadius_inputval);
            double.TryParse(ruddersDistFromTransom_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderDistFromTransom_inputval);
            double.TryParse(ruddersDistFromCL_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderDistFromCL_inputval);
            double.TryParse(bladeThickness_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderThickness_inputval);
            double.TryParse(rudderShaftDiameter_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderShaftDiameter_inputval);
            double.TryParse(shaftLength_input.Text, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out rudderShaftLength_inputval);

            //Normalise some user inputs between 0-1 because of sliders
            foreFoot_inputval = 0.01 * foreFoot_inputval;
            bt_inputval = 0.01 * bt_inputval;
            maxBeamPos_inputval = 0.01 * maxBeamPos_inputval;
            ht_inputval = 0.01 * ht_inputval;
            bowFullness_inputval = 0.01 * bowFullness_inputval;

            lc_inputval = 0.01 * lc_inputval;
            hc_inputval = 0.01 * hc_inputval;
            bc_inputval = 0.01 * bc_inputval;
            cflat_inputval = 0.01 * cflat_inputval;
            chineFullness_inputval = 0.01 * chineFullness_inputval;

            xLocation_inputval = 0.01 * xLocation_inputval;

            sideCurvatureY_inputval = 0.01 * sideCurvatureY_inputval;
            sideCurvatureZ_inputval = 0.01 * sideCurvatureZ_inputval;

            //Normalize rudder balance and rake
            rudderBalance_inputval = 0.01 * rudderBalance_inputval;
            rudderRake_inputval = 0.01 * rudderRake_inputval;

            //"Parse" boolean options
            stemIsStraight_inputval = straightStemOption.Checked;
            sideIsCurved_inputval = sideIsCurved_option.Checked;
            sideHasChine_inputval = sideHasChine_option.Checked;
            sideHasStep_inputval = step_option.Checked;
            hasBowThruster_inputval = bowThruster_option.Checked;
            hasProps_inputval = propOption.Checked;
            hasRudders_inputval = rudders_option.Checked;

            //Make sure values are in the right range            
            if (foreFoot_inputval < minForefoot)
            {
                foreFoot_inputval = minForefoot;
                forefoot_input.Text = (100.0 * foreFoot_inputval).ToString();
            }
            if (foreFoot_inputval > maxForefoot)
            {
                foreFoot_inputval = maxForefoot;
                forefoot_input.Text = (100.0 * foreFoot_inputval).ToString();
            }
            //Move sliders if manual iputs are used
            forefootBar.Value = (int)(foreFoot_inputval * 1000);
            if (rocker_inputval < minRocker)
            {
                rocker_inputval = minRocker;
                rocker_input.Text = rocker_inputval.ToString();
            }
            if (rocker_inputval > maxRocker)
            {
                rocker_inputval = maxRocker;
                rocker_input.Text = rocker_inputval.ToString();
            }
            // Rocker may be negative. The int cast truncates toward zero, so -2.35 becomes -23.5
            // and then -23 on the slider.
            rockerAngleBar.Value = (int)(rocker_inputval * 10);

            if (stemAngle_inputval < minStemAngle)
            {
                stemAngle_inputval = minStemAngle;
                stemAngle_input.Text = stemAngle_inputval.ToString();
            }
            if (stemAngle_inputval > maxStemAngle)
            {
                stemAngle_inputval = maxStemAngle;
                stemAngle_input.Text = stemAngle_inputval.ToString();
            }
            // Stem angle is typed in its own units. The slider holds ten times that value, so 45.5
            // becomes 455.
            stemAngleBar.Value = (int)(stemAngle_inputval * 10);

            if (bt_inputval < minBt)
            {
                bt_inputval = minBt;
                beamAtTransom_input.Text = (100.0 * bt_inputval).ToString();
            }
            if (bt_inputval > maxBt)
            {
                bt_inputval = maxBt;
                beamAtTransom_input.Text = (100.0 * bt_inputval).ToString();
            }
            // Same factor of 1000: 0.9 becomes 900, and the limits 0.8..1.0 become 800..1000.
            transomBeamBar.Value = (int)(bt_inputval * 1000);

            if (maxBeamPos_inputval < minMaxBeamPos)
            {
                maxBeamPos_inputval = minMaxBeamPos;
                maxbeamPos_input.Text = (100.0 * maxBeamPos_inputval).ToString();
            }
            if (maxBeamPos_inputval > maxMaxBeamPos)
            {
                maxBeamPos_inputval = maxMaxBeamPos;
                maxbeamPos_input.Text = (100.0 * maxBeamPos_inputval).ToString();
            }
            // Max-beam position 0.5..0.85 maps to a slider range of 500..850.
            maxBeamPosBar.Value = (int)(maxBeamPos_inputval * 1000);

            if (ht_inputval < minHt)
            {
                ht_inputval = minHt;
                sheerHeightAtTransom_input.Text = (100.0 * ht_inputval).ToString();
            }
            if (ht_inputval > maxHt)
            {
                ht_inputval = maxHt;
                sheerHeightAtTransom_input.Text = (100.0 * ht_inputval).ToString();
            }
            transomHeightBar.Value = (int)(ht_inputval * 1000);

            if (bowFullness_inputval < minBowFullness)
            {
                bowFullness_inputval = minBowFullness;
                bowFullness_input.Text = (100.0 * bowFullness_inputval).ToString();
            }
            if (bowFullness_inputval > maxBowFullness)
            {
                bowFullness_inputval = maxBowFullness;
                bowFullness_input.Text = (100.0 * bowFullness_inputval).ToString();
            }
            // Bow fullness 0.5..0.8 maps to 500..800.
            bowFullnessBar.Value = (int)(bowFullness_inputval * 1000);

            if (lc_inputval < minLc)
            {
                lc_inputval = minLc;
                lc_input.Text = (100.0 * lc_inputval).ToString();
            }
            if (lc_inputval > maxLc)
            {
                lc_inputval = maxLc;
                lc_input.Text = (100.0 * lc_inputval).ToString();
            }
            // Chine length 0.8..1.0 maps to 800..1000.
            chineLengthBar.Value = (int)(lc_inputval * 1000);

            if (hc_inputval < minHc)
            {
                hc_inputval = minHc;
                chineHeight_input.Text = (100.0 * hc_inputval).ToString();
            }
            if (hc_inputval > maxHc)
            {
                hc_inputval = maxHc;
                chineHeight_input.Text = (100.0 * hc_inputval).ToString();
            }
            chineHeightBar.Value = (int)(hc_inputval * 1000);

            if (bc_inputval < minBc)
            {
                bc_inputval = minBc;
                chineBeam_input.Text = (100.0 * bc_inputval).ToString();
            }
            if (bc_inputval > maxBc)
            {
                bc_inputval = maxBc;
                chineBeam_input.Text = (100.0 * bc_inputval).ToString();
            }
            // Chine beam 0.8..1.0 maps to 800..1000.
            chineBeamBar.Value = (int)(bc_inputval * 1000);

            if (chineFullness_inputval < minChineFullness)
            {
                chineFullness_inputval = minChineFullness;
                chineFullness_input.Text = (100.0 * chineFullness_inputval).ToString();
            }
            if (chineFullness_inputval > maxChineFullness)
            {
                chineFullness_inputval = maxChineFullness;
                chineFullness_input.Text = (100.0 * chineFullness_inputval).ToString();
            }
            // Chine fullness 0.5..0.9 maps to 500..900.
            chineFullnessBar.Value = (int)(chineFullness_inputval * 1000);

            // bx is compared in its typed units, so 10..35 maps to 100..350 on its slider.
            if (bx_inputval < minBx)
            {
                bx_inputval = minBx;
                bx_input.Text = bx_inputval.ToString();
            }
            if (bx_inputval > maxBx)
            {
                bx_inputval = maxBx;
                bx_input.Text = bx_inputval.ToString();
            }
            // bx 22.5 becomes 225 on its slider.
            bxBar.Value = (int)(bx_inputval * 10);

            if (xLocation_inputval < minXLocation)
            {
                xLocation_inputval = minXLocation;
                bxLocation_input.Text = (100.0 * xLocation_inputval).ToString();
            }
            if (xLocation_inputval > maxXLocation)
            {
                xLocation_inputval = maxXLocation;
                bxLocation_input.Text = (100.0 * xLocation_inputval).ToString();
            }
            // xLocation 0.3..0.6 maps to 300..600.
            bxLocationBar.Value = (int)(xLocation_inputval * 1000);

            if (beta_inputval < minBeta)
            {
                beta_inputval = minBeta;
                beta_input.Text = beta_inputval.ToString();
            }
            if (beta_inputval > maxBeta)
            {
                beta_inputval = maxBeta;
                beta_input.Text = beta_inputval.ToString();
            }
            // beta is handled the same way as bx: 10..35 maps to 100..350.
            betaBar.Value = (int)(beta_inputval * 10);

            if (cflat_inputval < minChineFlat)
            {
                cflat_inputval = minChineFlat;
                chineFlat_input.Text = (100.0 * cflat_inputval).ToString();
            }
            if (cflat_inputval > maxChineFlat)
            {
                cflat_inputval = maxChineFlat;
                chineFlat_input.Text = (100.0 * cflat_inputval).ToString();
            }
            // A typed 4.5 becomes 0.045 and sets the slider to 450.
            chineFlatBar.Value = (int)(cflat_inputval * 10000);

            // Here the max is checked before the min. If a limit pair were ever set with min above
            // max, the min would win.
            if (chineAngle_inputval > maxChineAngle)
            {
                chineAngle_inputval = maxChineAngle;
                chineAngle_input.Text = chineAngle_inputval.ToString();
            }
            if (chineAngle_inputval < minChineAngle)
            {
                chineAngle_inputval = minChineAngle;
                chineAngle_input.Text = chineAngle_inputval.ToString();
            }
            // Chine angle -5..5 maps to -50..50 on its slider.
            chineAngleBar.Value = (int)(chineAngle_inputval * 10);

            if (sideCurvatureY_inputval < minSideCurvatureY)
            {
                sideCurvatureY_inputval = minSideCurvatureY;
                sideCurvatureYFactor_input.Text = (100.0 * sideCurvatureY_inputval).ToString();
            }
            if (sideCurvatureY_inputval > maxSideCurvatureY)
            {
                sideCurvatureY_inputval = maxSideCurvatureY;
                sideCurvatureYFactor_input.Text = (100.0 * sideCurvatureY_inputval).ToString();
            }
            // A typed 3 becomes 0.03 and sets the slider to 30.
            sideCurvatureYBar.Value = (int)(sideCurvatureY_inputval * 1000);

            if (sideCurvatureZ_inputval < minSideCurvatureZ)
            {
                sideCurvatureZ_inputval = minSideCurvatureZ;
                sideCurvatureZFactor_input.Text = (100.0 * sideCurvatureZ_inputval).ToString();
            }
            if (sideCurvatureZ_inputval > maxSideCurvatureZ)
            {
                sideCurvatureZ_inputval = maxSideCurvatureZ;
                sideCurvatureZFactor_input.Text = (100.0 * sideCurvatureZ_inputval).ToString();
            }
            // A typed -10 becomes -0.1 and sets the slider to -100, so this slider must allow
            // negative values.
            sideCurvatureZBar.Value = (int)(sideCurvatureZ_inputval * 1000);

            if (sideChineDepth_inputval < minSideChineDepth)
            {
                sideChineDepth_inputval = minSideChineDepth;
                sideChineDepth_input.Text = sideChineDepth_inputval.ToString();
            }
            if (sideChineDepth_inputval > maxSideCHineDepth)
            {
                sideChineDepth_inputval = maxSideCHineDepth;
                sideChineDepth_input.Text = sideChineDepth_inputval.ToString();
            }
            // Side chine depth is unscaled, so the slider takes the typed value truncated: 12.7
            // becomes 12, while the field keeps 12.7.
            sideChineDepthBar.Value = (int)(sideChineDepth_inputval);

            if (stepPos_inputval < minStepPos)
            {
                stepPos_inputval = minStepPos;
                stepPos_input.Text = stepPos_inputval.ToString();
            }
            if (stepPos_inputval > maxStepPos)
            {
                stepPos_inputval = maxStepPos;
                stepPos_input.Text = stepPos_inputval.ToString();
            }
            // Step position is truncated the same way. The field keeps the fraction, but the
            // slider shows only the whole number.
            stepPosition_bar.Value = (int)(stepPos_inputval);

            if (stepDepth_inputval < minStepDepth)
            {
                stepDepth_inputval = minStepDepth;
                stepDepth_input.Text = stepDepth_inputval.ToString();
            }
            if (stepDepth_inputval > maxStepDepth)
            {
                stepDepth_inputval = maxStepDepth;
                stepDepth_input.Text = stepDepth_inputval.ToString();
            }
            // Step depth follows the same unscaled, truncating mapping.
            stepDepth_bar.Value = (int)(stepDepth_inputval);


            // The slider is the source of truth for step angle. This replaces whatever was parsed
            // from stepAngle_input.
            stepAngle_inputval = stepAngle_bar.Value;

            // The thruster position is not scaled by 0.01 above, so the box shows the clamped
            // value as it is, and the slider takes it truncated to a whole number.
            if (thrusterLongPos_inputval < minThrusterLongPos)
            {
                thrusterLongPos_inputval = minThrusterLongPos;
                thrusterLongPos_input.Text = thrusterLongPos_inputval.ToString();
            }
            if (thrusterLongPos_inputval > maxThrusterLongPos)
            {
                thrusterLongPos_inputval = maxThrusterLongPos;
                thrusterLongPos_input.Text = thrusterLongPos_inputval.ToString();
            }
            thrusterLongPos_bar.Value = (int)thrusterLongPos_inputval;

            if (thrusterVertPos_inputval < minThrusterVertPos)
            {
                thrusterVertPos_inputval = minThrusterVertPos;
                thrusterVerticalPos_input.Text = thrusterVertPos_inputval.ToString();
            }
            if (thrusterVertPos_inputval > maxThrusterVertPos)
            {
                thrusterVertPos_inputval = maxThrusterVertPos;
                thrusterVerticalPos_input.Text = thrusterVertPos_inputval.ToString();
            }
            // Vertical thruster position uses the same 0..100 unscaled clamp and truncating slider
            // mapping as the longitudinal one.
            thrusterVerticalPos_bar.Value = (int)thrusterVertPos_inputval;
        }
    }
}
