/*
 * Tests the hydrostatics analysis window that the modeller's button opens. xUnit builds a new
 * instance for each test, so every test gets its own modeller from Open. The constructor then
 * clicks the button and keeps the one analysis window, and Dispose closes every form afterwards.
 * Results are read back as text, from the tab-separated summary box and from resistance grid cells
 * looked up by column name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using paraCraft2.Hydrostatics;
using Rhino;
using Rhino.Geometry;
using Xunit;
using static paraCraft2.Tests.Modeller;

namespace paraCraft2.Tests
{
    /// <summary>The analysis window, opened by the modeller's hydrostatics button.</summary>
    public class AnalysisTests : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the modeller exists before the
        /// constructor clicks its button.
        /// </summary>
        readonly hullModellerForm form = Open();
        readonly Form analysis;

        public AnalysisTests()
        {
            Click(form, "hydrostatics_button");
            // Single fails if the click opened no analysis window or more than one, so
            // construction also checks that.
            analysis = Application.OpenForms.Cast<Form>().Single(f => f is planing_hull_modeller.analysisForm);
        }

        public void Dispose() { CloseAll(); }

        string Summary(string line)
        {
            // The label plus a tab must begin exactly one line, and the text after the last tab is
            // returned. For example, "Draught\t0.5" gives "0.5".
            return Get<TextBox>(analysis, "summary_output").Lines.Single(l => l.StartsWith(line + "\t")).Split('\t').Last();
        }

        [Fact]
        public void HydrostaticsOpenOnceAndFollowTheHull()
        {
            // A second click on the modeller's button must reuse the open window, not add another.
            Click(form, "hydrostatics_button");
            Assert.Single(Application.OpenForms.Cast<Form>(), f => f is planing_hull_modeller.analysisForm);
            Assert.Equal("0.5", Summary("Draught"));
            double volume = double.Parse(Summary("Volume"));
            Assert.True(volume > 0);

            // Type leaves the box, which rebuilds the hull. The already open window is expected to
            // show the larger volume without being clicked again.
            Type(form, "maxBeamInput", "3.6");
            Assert.True(double.Parse(Summary("Volume")) > volume);

            analysis.Close();
            Assert.False(form.isAnalysisOn);
        }

        [Fact]
        public void AGivenWeightIsFloatedAtTheDraughtThatDisplacesIt()
        {
            // The weight read at the default 0.5 draught is fed back in weight mode, starting from
            // a 0.1 draught. The solver must come back to that draught.
            double weight = double.Parse(Summary("Disp. weight"));
            Get<TextBox>(analysis, "weight_input").Text = weight.ToString();
            Get<RadioButton>(analysis, "weight_option").Checked = true;
            Get<TextBox>(analysis, "draught_input").Text = "0.1";
            Click(analysis, "hydrostatics_button");
            // Precision 1 rounds both values to one decimal place. The weight on the next line may
            // differ by up to 1%.
            Assert.Equal(0.5, double.Parse(Summary("Draught")), 1);
            Assert.Equal(weight, double.Parse(Summary("Disp. weight")), weight * 0.01);
        }

        [Fact]
        public void TheImmersedVolumeAgreesWithItsStationAreas()
        {
            // The solver is built directly from the hull, with density 1025 and the document
            // tolerance, without going through the window.
            var solver = new hydrostaticsSolver(form.getCurrentGeometry().getBasicHullModel(), 1025, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance);
            solver.solveWithDraught(0.5);
            Brep immersed = solver.getImmersedVolume();
            BoundingBox box = immersed.GetBoundingBox(true);
            // Midpoint rule with 60 slices: each section is cut at its slice centre, and its area
            // times the slice width is added.
            int n = 60;
            double dx = (box.Max.X - box.Min.X) / n, volume = 0;
            for (int i = 0; i < n; i++)
            {
                double x = box.Min.X + (i + 0.5) * dx;
                // The contour runs from x to x + 1 with a spacing of 10, so only the plane through
                // x is cut. A section may be several curves, so their areas are summed.
                Curve[] section = Brep.CreateContourCurves(immersed, new Point3d(x, 0, 0), new Point3d(x + 1, 0, 0), 10);
                volume += section.Sum(c => AreaMassProperties.Compute(c, 0.001).Area) * dx;
            }
            // The solver's volume must match the sliced estimate within 2%, and its weight must
            // equal volume times 1025 to one decimal.
            Assert.Equal(volume, solver.getVolume(), volume * 0.02);
            Assert.Equal(solver.getVolume() * 1025, solver.getWeight(), 1);
        }

        DataGridViewRow[] Resistance(string from, string to, string step)
        {
            Get<TextBox>(analysis, "speedFrom_input").Text = from;
            Get<TextBox>(analysis, "speedTo_input").Text = to;
            Get<TextBox>(analysis, "speedStep_input").Text = step;
            Click(analysis, "resistance_button");
            // The grid's empty new-row placeholder is left out, so only computed speeds are
            // returned.
            return Get<DataGridView>(analysis, "resistance_grid").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();
        }

        /// <summary>
        /// The cast assumes every cell holds text, which the tests parse as numbers or compare as
        /// written.
        /// </summary>
        static string Cell(DataGridViewRow row, string column) { return (string)row.Cells[column].Value; }

        [Fact]
        public void ResistanceIsPredictedOverTheSpeedsWithTheHullsAppendages()
        {
            // From 20 to 30 in steps of 5 gives exactly three rows: 20, 25 and 30.
            DataGridViewRow[] bare = Resistance("20", "30", "5");
            Assert.Equal(new[] { "20", "25", "30" }, bare.Select(r => Cell(r, "Speed(kn)")));
            Assert.All(bare, r => Assert.True(double.Parse(Cell(r, "Totalres.")) > 0));
            Assert.Equal("0", Cell(bare[0], "Ruddersres."));
            double bareTotal = double.Parse(Cell(bare[0], "Totalres."));

            // The appendage options are set on the modeller, not on the analysis window. They must
            // show up as positive rudder and shaft resistance and a higher total.
            Check(form, "rudders_option", true);
            Check(form, "propOption", true);
            DataGridViewRow[] fitted = Resistance("20", "30", "5");
            Assert.True(double.Parse(Cell(fitted[0], "Ruddersres.")) > 0);
            Assert.True(double.Parse(Cell(fitted[0], "Shaftsres.")) > 0);
            Assert.True(double.Parse(Cell(fitted[0], "Totalres.")) > bareTotal);

            string bareHull = Cell(fitted[0], "Barehullres.");
            // The Blount-Fox option is flipped from whatever state it is in, and the bare hull
            // figure must change either way.
            Get<CheckBox>(analysis, "blountFox_option").Checked = !Get<CheckBox>(analysis, "blountFox_option").Checked;
            Assert.NotEqual(bareHull, Cell(Resistance("20", "30", "5")[0], "Barehullres."));
        }

        [Fact]
        public void ASpeedOutsideTheMethodsRangeGivesNoValuesAndSaysWhy()
        {
            // A single 1 knot speed is expected to fall outside the method's range. It must give
            // NaN, with both reasons in the comments.
            DataGridViewRow slow = Resistance("1", "1", "1").Single();
            Assert.Equal("NaN", Cell(slow, "Totalres."));
            Assert.Contains("Froude volume <1", Cell(slow, "Comments"));
            Assert.Contains("Speed coefficient out of boundary limits", Cell(slow, "Comments"));
        }

        [Fact]
        public void MotionsFollowTheWaveHeight()
        {
            Click(analysis, "motions_button");
            string low = Get<TextBox>(analysis, "motions_output").Text;
            Assert.Contains("Heave", low);
            Assert.Contains("Vertical acc.", low);
            // The motions text at the starting wave height is kept, and a 1 m wave must give
            // different text.
            Get<TextBox>(analysis, "waveHeight_input").Text = "1";
            Click(analysis, "motions_button");
            Assert.NotEqual(low, Get<TextBox>(analysis, "motions_output").Text);
        }
    }
}
