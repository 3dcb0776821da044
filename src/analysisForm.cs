/*
 * Solves the hydrostatics of the modeller's current hull and keeps the solver in a field that the
 * resistance and motions buttons depend on. showHydrostatics runs once in the constructor and
 * again on demand; if it fails, the field stays null and hydrostaticsMissing blocks the other
 * calculations with a message. getBoat merges solver results, hull geometry, hull parameters and
 * this form's inputs into a Boat for Savitsky, whose results fill one grid row per speed. The
 * modeller's isAnalysisOn flag is set while the form is open and cleared when it closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Rhino;
using paraCraft2;
using paraCraft2.Hydrostatics;

namespace planing_hull_modeller
{
    /// <summary>
    /// Hydrostatics, Savitsky resistance and motions of the modeller's current hull. Values are
    /// in the modeller's units: m, kg and kg/m³ for "Metric", else ft, lb and lb/ft³.
    /// </summary>
    public partial class analysisForm : Form
    {
        hullModellerForm modeller;
        /// <summary>
        /// Null until a solve succeeds and reset to null on any failure; getBoat and both
        /// calculation buttons read it.
        /// </summary>
        hydrostaticsSolver hydro;

        public analysisForm(hullModellerForm modeller)
        {
            InitializeComponent();
            this.modeller = modeller;
            // Cleared again in analysisForm_FormClosed.
            modeller.isAnalysisOn = true;

            // The imperial density is put in place before showHydrostatics, at the end of the
            // constructor, reads it.
            if (!isMetric())
            {
                density_input.Text = "64";
                viscosity_input.Text = "1.28E-05";
            }
            Text = "Hull analysis (" + (isMetric() ? "Metric" : "Imperial") + ")";

            string[] headers = { "Speed (kn)", "Fn L", "Fn V", "Fn B", "Trim (deg)", "Lambda", "LCP", "Wet keel length",
                "Draught at keel", "Hull friction", "Bare hull res.", "Rudders res.", "Struts res.", "Shafts res.",
                "Trim tabs res.", "Trim tabs lift", "Appendage res.", "Air drag", "Margin", "Total res.",
                "Effective power", "Shaft power", "Power with drive loss", "Porpoising trim", "Comments" };
            // Each column's name is its header without spaces, e.g. "Speed (kn)" becomes
            // "Speed(kn)". There are 25 headers: the 24 numeric values that
            // resistance_button_Click writes, in this order, followed by the comments.
            foreach (string h in headers) resistance_grid.Columns.Add(h.Replace(" ", ""), h);

            showHydrostatics();
        }

        bool isMetric()
        {
            return modeller.getCurrentParameters().units == "Metric";
        }

        /// <summary>
        /// Empty or unparsable text gives 0 because TryParse zeroes its out value. Callers' own
        /// range checks must catch this.
        /// </summary>
        static double read(TextBox box)
        {
            double value;
            double.TryParse(box.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out value);
            return value;
        }

        /// <summary>
        /// Solves the current hull at the given draught, or at the given displacement weight by
        /// bisection, and shows the summary. The modeller calls this after every hull update.
        /// </summary>
        public void showHydrostatics()
        {
            // Cleared first so a failed solve cannot leave the previous hull's solver in place.
            hydro = null;
            try
            {
                hydro = new hydrostaticsSolver(modeller.getCurrentGeometry().getBasicHullModel(), read(density_input), RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
                // The iteration count is truncated by the cast, so 7.9 becomes 7.
                if (weight_option.Checked)
                    hydro.solveWithWeight(read(weight_input), (int)read(iterations_input));
                else
                    hydro.solveWithDraught(read(draught_input));
                summary_output.Text = hydro.getSummary();
            }
            catch (Exception e)
            {
                hydro = null;
                summary_output.Text = "Unable to calculate hydrostatics: " + e.Message;
            }
        }

        /// <summary>
        /// The boat for Savitsky, from the hull, its parameters and the last hydrostatics. Rudders
        /// and shafts come in pairs when the hull has them.
        /// </summary>
        public Boat getBoat()
        {
            planinghull pHull = modeller.getCurrentGeometry();
            hullParameters p = modeller.getCurrentParameters();
            Boat b = new Boat();
            b.units = p.units;
            // Displacement is the solved weight, and LCG is taken as the X of the centre of
            // buoyancy from the same solve.
            b.lwl = hydro.getLwl();
            b.bc = pHull.getMaxChineBeam();
            b.beta = pHull.getDeadrise();
            b.disp = hydro.getWeight();
            b.lcg = hydro.getCob().X;
            b.vcg = read(vcg_input);
            b.thrust_angle = p.shaftAngle;
            b.lce = read(lce_input);
            b.vce = read(vce_input);
            b.vcp = read(vcp_input);
            b.cross_area = read(crossArea_input);
            b.drive_loss = read(driveLoss_input);

            b.rudders.units = p.units;
            // The area is per rudder. For example, a chord of 0.35 and a span of 0.45 give 0.1575.
            b.rudders.num = p.hasRudders ? 2 : 0;
            b.rudders.chord = p.rudderBladeChord;
            b.rudders.thickness = p.rudderThickness;
            b.rudders.area = p.rudderBladeChord * p.rudderBladeSpan;

            b.shafts.units = p.units;
            b.shafts.num = p.hasPropellers ? 2 : 0;
            if (p.hasPropellers)
            {
                // The drawn shaft runs from the disc to the bottom; its length along the shaft
                // line is its extent in X over cos(shaft angle).
                Rhino.Geometry.BoundingBox sb = pHull.getShaftGear()[0].GetBoundingBox(true);
                // For example, an X extent of 1.0 at a 10° shaft angle gives 1.0 / cos(10°) ≈
                // 1.015. Only the first shaft-gear object is measured.
                b.shafts.length = (sb.Max.X - sb.Min.X) / Math.Cos(p.shaftAngle * Math.PI / 180);
            }
            b.shafts.diameter = p.shaftDiameter;

            b.struts.units = p.units;
            b.struts.num = (int)read(strutNum_input);
            b.struts.chord = read(strutChord_input);
            b.struts.thickness = read(strutThickness_input);
            b.struts.area = read(strutArea_input);

            b.trim_tabs.units = p.units;
            b.trim_tabs.num = (int)read(tabNum_input);
            b.trim_tabs.chord = read(tabChord_input);
            b.trim_tabs.span = read(tabSpan_input);
            b.trim_tabs.deflection = read(tabDeflection_input);
            return b;
        }

        private void hydrostatics_button_Click(object sender, EventArgs e)
        {
            showHydrostatics();
        }

        bool hydrostaticsMissing()
        {
            // The negated comparison also treats a NaN weight as missing.
            bool missing = hydro == null || !(hydro.getWeight() > 0);
            if (missing) MessageBox.Show("No hydrostatics for this hull: calculate them first.");
            return missing;
        }

        private void resistance_button_Click(object sender, EventArgs e)
        {
            if (hydrostaticsMissing()) return;
            double from = read(speedFrom_input), to = read(speedTo_input), step = read(speedStep_input);
            // A "to" equal to "from" is allowed and gives a single row.
            if (step <= 0 || from <= 0 || to < from)
            {
                MessageBox.Show("Speeds: from must be above 0, to not below from, step above 0.");
                return;
            }
            // Savitsky wants the density as a mass: lb/ft³ is turned into slug/ft³.
            double density = isMetric() ? read(density_input) : read(density_input) / 32.174;
            Savitsky savitsky = new Savitsky(getBoat(), density, read(viscosity_input), read(dcf_input), read(mFactor_input),
                read(cd_input), read(margin_input), read(opc_input), blountFox_option.Checked);

            resistance_grid.Rows.Clear();
            // The 1e-9 allowance keeps the last speed when rounding puts it just above "to". For
            // example, 0.1 + 2 × 0.1 evaluates to 0.30000000000000004.
            for (int n = 0; from + n * step <= to + 1e-9; n++)
            {
                resistanceData r = savitsky.getResistance(from + n * step);
                double[] values = { r.speed, r.rnL, r.rnV, r.rnC, r.trim, r.lambda_ratio, r.lcp, r.wet_keel_length,
                    r.draught_at_keel, r.hull_friction_res, r.bare_hull_res, r.rudders_fr_res, r.struts_fr_res, r.shafts_fr_res,
                    r.trim_tabs_res, r.trim_tabs_lift, r.appendage_res, r.air_drag, r.margin_res, r.total_res,
                    r.effective_power, r.shaft_power, r.power, r.cr_trim };
                object[] row = new object[values.Length + 1];
                // Values are rounded to 2 decimals and stored as text in the current culture.
                for (int i = 0; i < values.Length; i++) row[i] = Math.Round(values[i], 2).ToString();
                // Runs of spaces and newlines collapse into single spaces so the comments fit one
                // cell.
                row[values.Length] = string.Join(" ", r.comments.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries));
                resistance_grid.Rows.Add(row);
            }
        }

        private void motions_button_Click(object sender, EventArgs e)
        {
            if (hydrostaticsMissing()) return;
            planinghull pHull = modeller.getCurrentGeometry();
            // The motions formulas work in m and kg; imperial values are converted and back.
            double ft = isMetric() ? 1 : 0.3048, lb = isMetric() ? 1 : 0.453592;
            planingHullMotions motions = new planingHullMotions(pHull.getMaxChineBeam() * ft, pHull.getDeadrise(), hydro.getWeight() * lb,
                hydro.getCob().X * ft, read(motionSpeed_input), read(waveHeight_input) * ft);
            motions_output.Text =
                "Heave\t\t" + Math.Round(motions.heave() / ft, 3).ToString() + "\r\n" +
                "Pitch\t\t" + Math.Round(motions.pitch(), 3).ToString() + "\r\n" +
                "Vertical acc.\t" + Math.Round(motions.verticalAcceleration(), 3).ToString();
        }

        private void analysisForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            modeller.isAnalysisOn = false;
        }
    }
}
