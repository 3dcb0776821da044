/*
 * Tests the hull modeller window by driving its boxes, sliders, check boxes and buttons as a user
 * would. xUnit opens a fresh modeller for each test through the field, and Dispose closes all
 * windows afterwards. Most checks read the geometry held in the window's preview conduits, keyed
 * by conduit field name. Others use the hull Brep from the current geometry, the dimension report
 * text, or a capture of the active view. Messages collected by Modeller confirm the trial-version
 * behaviour.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rhino;
using Rhino.Geometry;
using Xunit;
using static paraCraft2.Tests.Modeller;

namespace paraCraft2.Tests
{
    /// <summary>The hull modeller window, opened by the paracraft2 command as the host runs it.</summary>
    public class ModellerTests : IDisposable
    {
        readonly hullModellerForm form = Open();

        public void Dispose() { CloseAll(); }

        string Box(string name) { return Get<TextBox>(form, name).Text; }

        /// <summary>
        /// Read again after each change, so every call sees the hull built from the current
        /// parameters.
        /// </summary>
        Brep Hull() { return form.getCurrentGeometry().getBasicHullModel(); }

        /// <summary>
        /// The view counts as empty when every fourth pixel in both directions matches the top-left
        /// corner. Anything narrower than four pixels between samples can be missed.
        /// </summary>
        static bool IsBackground(Bitmap picture)
        {
            Color corner = picture.GetPixel(0, 0);
            for (int x = 0; x < picture.Width; x += 4)
                for (int y = 0; y < picture.Height; y += 4)
                    if (picture.GetPixel(x, y) != corner) return false;
            return true;
        }

        [Fact]
        public void StartDrawsTheDefaultHullAndFillsTheReport()
        {
            // Single requires exactly one surface preview. The default 10 m length puts the hull's
            // far end at X = 10, to three decimals.
            Brep hull = (Brep)Previews(form, "srfDisplay").Keys.Single();
            Assert.True(hull.GetVolume() > 0);
            Assert.Equal(10, hull.GetBoundingBox(true).Max.X, 3);
            // The curve conduit holds six curves by default.
            Assert.Equal(6, Previews(form, "crvDisplay").Count);
            Assert.Contains("Hull length\t\t\t10 m", Box("hulldim_report"));
            Assert.False(IsBackground(RhinoDoc.ActiveDoc.Views.ActiveView.CaptureToBitmap()));
        }

        [Fact]
        public void ClosingTheModellerClearsItsDrawingsFromTheView()
        {
            // Closing must empty both conduits and leave the view showing only its background
            // colour.
            form.Close();
            Assert.Empty(Previews(form, "srfDisplay"));
            Assert.Empty(Previews(form, "crvDisplay"));
            Assert.True(IsBackground(RhinoDoc.ActiveDoc.Views.ActiveView.CaptureToBitmap()));
        }

        [Fact]
        public void ValuesAreClampedToTheirLimitsAndBoxesAndSlidersStayInStep()
        {
            // 10 is below the forefoot lower limit and is clamped to 60. The slider then sits at
            // 600 and the parameter at 6, so the box, slider and parameter each use a different
            // scale.
            Type(form, "forefoot_input", "10");
            Assert.Equal("60", Box("forefoot_input"));
            Assert.Equal(600, Get<TrackBar>(form, "forefootBar").Value);
            Assert.Equal(6, form.getCurrentParameters().forefootx, 6);

            // The thruster positions are clamped at the top to 100, and their slider uses the same
            // scale as the box.
            Type(form, "thrusterLongPos_input", "150");
            Assert.Equal("100", Box("thrusterLongPos_input"));
            Assert.Equal(100, Get<TrackBar>(form, "thrusterLongPos_bar").Value);
            Type(form, "thrusterVerticalPos_input", "150");
            Assert.Equal("100", Box("thrusterVerticalPos_input"));

            // The stem angle slider holds ten times the angle: 450 shows 45 in the box and sets ak
            // to 45.
            Slide(form, "stemAngleBar", 450);
            Assert.Equal("45", Box("stemAngle_input"));
            Assert.Equal(45, form.getCurrentParameters().ak, 6);

            // A new length must move the hull's end and the report together.
            Type(form, "hullLengthInput", "12");
            Assert.Equal(12, Hull().GetBoundingBox(true).Max.X, 3);
            Assert.Contains("Hull length\t\t\t12 m", Box("hulldim_report"));
        }

        [Fact]
        public void EachHullOptionBuildsADifferentHull()
        {
            // Each option is turned on alone and then off again before the next one, so every
            // option is compared against the plain hull. It must change the volume by more than
            // 0.001 and keep it positive.
            double plain = Hull().GetVolume();
            foreach (string option in new[] { "straightStemOption", "chineVer_check", "sideIsCurved_option", "sideHasChine_option" })
            {
                Check(form, option, true);
                Brep hull = Hull();
                Assert.True(Math.Abs(hull.GetVolume() - plain) > 0.001, option);
                Assert.True(hull.GetVolume() > 0, option);
                Check(form, option, false);
            }
            // Turning every option back off must restore the plain volume to six decimals.
            Assert.Equal(plain, Hull().GetVolume(), 6);
        }

        [Fact]
        public void CurvedSideAndSideChineExcludeEachOther()
        {
            // Checking curved side unchecks and disables side chine. Once curved side is cleared,
            // side chine can be checked, and it then disables curved side.
            Check(form, "sideHasChine_option", true);
            Check(form, "sideIsCurved_option", true);
            Assert.False(Get<CheckBox>(form, "sideHasChine_option").Checked);
            Assert.False(Get<CheckBox>(form, "sideHasChine_option").Enabled);
            Check(form, "sideIsCurved_option", false);
            Check(form, "sideHasChine_option", true);
            Assert.False(Get<CheckBox>(form, "sideIsCurved_option").Enabled);
        }

        [Fact]
        public void TheSheerStepLowersTheSheerAftOfTheStep()
        {
            // Trimming at the plane x = 0.5 and taking the first piece gives a top Z, named
            // transomTop here. The step option must lower it by more than 0.01.
            double transomTop = Hull().Trim(new Plane(new Point3d(0.5, 0, 0), Vector3d.XAxis), 0.001)[0].GetBoundingBox(true).Max.Z;
            Check(form, "step_option", true);
            double stepped = Hull().Trim(new Plane(new Point3d(0.5, 0, 0), Vector3d.XAxis), 0.001)[0].GetBoundingBox(true).Max.Z;
            Assert.True(stepped < transomTop - 0.01);
        }

        [Fact]
        public void AppendagesAreDrawnFourOnTheFullHullAndTwoOnTheHalf()
        {
            double plain = Hull().GetVolume();
            Check(form, "bowThruster_option", true);
            // The bow thruster must take more than 0.01 from the hull volume.
            Assert.True(Hull().GetVolume() < plain - 0.01);

            Check(form, "propOption", true);
            Check(form, "rudders_option", true);
            // With propellers and rudders on, each conduit holds four objects on the full hull,
            // and every rudder Brep must have area.
            Assert.Equal(4, Previews(form, "gearDisplay").Count);
            Assert.Equal(4, Previews(form, "rudderDisplay").Count);
            Assert.All(Previews(form, "rudderDisplay").Keys, b => Assert.True(((Brep)b).GetArea() > 0));

            // On the half model, each appendage conduit keeps two objects.
            Check(form, "halfModel_option", true);
            Assert.Equal(2, Previews(form, "gearDisplay").Count);
            Assert.Equal(2, Previews(form, "rudderDisplay").Count);
        }

        [Fact]
        public void SectionsFollowTheirCountsAndSpacingsInTheirColours()
        {
            Check(form, "stations_option", true);
            // The station count sets the number of station curves directly, so 4 gives four
            // curves.
            Type(form, "numOfStations_input", "4");
            Assert.Equal(4, Previews(form, "stDisplay").Count);
            Check(form, "waterlines_option", true);
            // The waterline count follows from the spacing and the hull: 0.35 gives five lines,
            // while 0.5 together with a 12 m hull gives three.
            Type(form, "waterlineDistance_input", "0.35");
            Assert.Equal(5, Previews(form, "wlDisplay").Count);
            Type(form, "waterlineDistance_input", "0.5");
            Type(form, "hullLengthInput", "12");
            Assert.Equal(3, Previews(form, "wlDisplay").Count);
            Assert.Contains("Hull length\t\t\t12 m", Box("hulldim_report"));
            Check(form, "buttocks_option", true);
            Type(form, "buttockDistance_input", "0.5");
            Assert.Equal(3, Previews(form, "buttockDisplay").Count);

            // Distinct().Single() fails unless all of a family's curves share one colour. The
            // three families must then each have a different colour.
            Color[] colours = new[] { "stDisplay", "wlDisplay", "buttockDisplay" }
                .Select(c => Previews(form, c).Values.Select(a => a.ObjectColor).Distinct().Single()).ToArray();
            Assert.Equal(3, colours.Distinct().Count());
            // Stations must be closed curves.
            Assert.All(Previews(form, "stDisplay").Keys, c => Assert.True(((Curve)c).IsClosed));
        }

        [Fact]
        public void TheCurvatureMapTakesItsRangeAutomaticallyOrFromTheBoxes()
        {
            // The Gaussian curvature map adds four meshes. With auto range on, the range boxes are
            // filled with a minimum below the maximum.
            Check(form, "gaussMap_option", true);
            Assert.Equal(4, Previews(form, "analysisDisplay").Count);
            double min = double.Parse(Box("gaussMin_input")), max = double.Parse(Box("gaussMax_input"));
            Assert.True(min < max);
            Mesh first = (Mesh)Previews(form, "analysisDisplay").Keys.First();

            // Turning auto range off enables the boxes. The typed range is a hundred times wider,
            // and it must be kept as typed and must recolour the mesh.
            Check(form, "autoRange_option", false);
            Assert.True(Get<TextBox>(form, "gaussMin_input").Enabled);
            Type(form, "gaussMin_input", (100 * min).ToString());
            Type(form, "gaussMax_input", (100 * max).ToString());
            Assert.Equal((100 * min).ToString(), Box("gaussMin_input"));
            Mesh manual = (Mesh)Previews(form, "analysisDisplay").Keys.First();
            Assert.NotEqual(Colours(first), Colours(manual));
        }

        /// <summary>
        /// Reads the mesh's VertexColors field through reflection as a list of colours. It joins
        /// their ARGB values into one string, so two colourings can be compared.
        /// </summary>
        static string Colours(Mesh m)
        {
            return string.Join(",", Field<System.Collections.Generic.List<Color>>(m, "VertexColors").Select(c => c.ToArgb()));
        }

        [Fact]
        public void DisplayOptionsChooseWhatIsDrawn()
        {
            Check(form, "showCurves_option", false);
            Assert.Empty(Previews(form, "crvDisplay"));
            Check(form, "halfModel_option", true);
            // The half model keeps only the side with Y ≥ 0, allowing a 1e-6 tolerance.
            Assert.True(Previews(form, "srfDisplay").Keys.Single().GetBoundingBox(true).Min.Y > -1e-6);
            // The transparency slider runs at a thousand per unit: 500 gives 0.5.
            Slide(form, "transparency_bar", 500);
            Assert.Equal(0.5, Previews(form, "srfDisplay").Values.Single().Transparency, 6);
            Check(form, "showSurfaces_option", false);
            Assert.Empty(Previews(form, "srfDisplay"));
        }

        [Fact]
        public void LimitsAreShownAppliedToTheSlidersAndReset()
        {
            ComboBox combo = Get<ComboBox>(form, "parametersCombo");
            // Entry 0 of the combo holds the forefoot limits, 60 to 100.
            combo.SelectedIndex = 0;
            Assert.Equal("60", Box("minLimitBox"));
            Assert.Equal("100", Box("maxLimitBox"));
            Get<TextBox>(form, "minLimitBox").Text = "70";
            Get<TextBox>(form, "maxLimitBox").Text = "90";
            // Applied limits set the slider range at ten times their value, and typed values are
            // then clamped to them: 95 becomes 90.
            Click(form, "applyLimits_button");
            Assert.Equal(700, Get<TrackBar>(form, "forefootBar").Minimum);
            Assert.Equal(900, Get<TrackBar>(form, "forefootBar").Maximum);
            Type(form, "forefoot_input", "95");
            Assert.Equal("90", Box("forefoot_input"));

            // Resetting restores the 600 to 1000 slider range.
            Click(form, "resetLimits_button");
            Assert.Equal(600, Get<TrackBar>(form, "forefootBar").Minimum);
            Assert.Equal(1000, Get<TrackBar>(form, "forefootBar").Maximum);
        }

        [Fact]
        public void ImperialUnitsSwitchTheLabelsAndTheReport()
        {
            // Entry 1 switches to imperial. The label and the report change to feet, while the
            // number stays 10.
            Get<ComboBox>(form, "units_option").SelectedIndex = 1;
            Assert.Equal("ft", Get<Label>(form, "hullLength_label").Text);
            Assert.Contains("Hull length\t\t\t10 ft", Box("hulldim_report"));
            Assert.Contains("Rocker angle\t\t0 deg", Box("hulldim_report"));
        }

        [Fact]
        public void DrawingSavingAndLoadingShowTheDemoMessageInTheTrial()
        {
            // Messages is cleared before each button, so Single sees only that button's box. In
            // the trial, none of the three buttons may add objects to the document.
            int objects = RhinoDoc.ActiveDoc.Objects.Count;
            foreach (string button in new[] { "drawGeometry_button", "save_button", "load_button" })
            {
                Messages.Clear();
                Click(form, button);
                Assert.Contains("demo version", Messages.Single());
            }
            Assert.Equal(objects, RhinoDoc.ActiveDoc.Objects.Count);
        }

        [Fact]
        public void TheAboutWindowShowsTheTrialAndRefusesATypedKey()
        {
            // A typed key that is rejected leaves the trial label in place, replaces the box text
            // with "Invalid key" and keeps the modeller in demo mode.
            Click(form, "about_button");
            Form about = Application.OpenForms.Cast<Form>().Single(f => f is Util_classes.aboutForm);
            Assert.Equal("TRIAL VERSION", Get<Label>(about, "license_label").Text);
            Get<TextBox>(about, "key_input").Text = "ABCDE-FGHIJ-KLMNO-PQRST";
            Click(about, "loadLicense_button");
            Assert.Equal("TRIAL VERSION", Get<Label>(about, "license_label").Text);
            Assert.Equal("Invalid key", Get<TextBox>(about, "key_input").Text);
            Assert.True(form.thisIsDemo);
        }

        [Fact]
        public void ALoadedParameterSetShowsTheValuesItWasMadeFrom()
        {
            // The private loader is called through reflection with the parameters built from the
            // typed values. The boxes must show those same values again.
            Type(form, "stemAngle_input", "50");
            Type(form, "rocker_input", "2");
            Type(form, "bxLocation_input", "40");
            typeof(hullModellerForm).GetMethod("loadParametersToUI", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { form.getCurrentParameters() });
            Assert.Equal("50", Box("stemAngle_input"));
            Assert.Equal("2", Box("rocker_input"));
            Assert.Equal("40", Box("bxLocation_input"));
        }

        [Fact]
        public void WithARockerTheTransomChineSitsTheDeadriseRiseAboveTheKeel()
        {
            // A 3° rocker lifts the transom keel by tan 3° × forefootx. With the default forefootx
            // of 6, that is about 0.314.
            Type(form, "rocker_input", "3");
            hullParameters p = form.getCurrentParameters();
            Curve keelToChine = form.getCurrentGeometry().getTransomSection()[0];
            Assert.Equal(Math.Tan(3 * Math.PI / 180) * p.forefootx, keelToChine.PointAtStart.Z, 6);
            // The chine rises above the keel by tan(beta) times the distance from the chine flat's
            // edge to half the chine beam.
            double rise = Math.Tan(p.beta * Math.PI / 180) * (0.5 * p.bc - p.chine_flat);
            Assert.Equal(rise, keelToChine.PointAtEnd.Z - keelToChine.PointAtStart.Z, 6);

            // At the deadrise location the inner chine sits the rocker rise from there to the forefoot.
            Curve innerChine = form.getCurrentGeometry().getInnerChineCurve();
            // The expected point is at bxpos, at the chine flat's outer edge. Its height is the
            // deadrise rise there plus tan 3° × (forefootx − bxpos).
            var atBx = new Point3d(p.bxpos, 0.5 * p.bc - p.chine_flat,
                Math.Tan(p.bx * Math.PI / 180) * (0.5 * p.bc - p.chine_flat) + Math.Tan(3 * Math.PI / 180) * (p.forefootx - p.bxpos));
            double t;
            // ClosestPoint finds the nearest curve parameter, and the point there must coincide
            // with the expected point to six decimals.
            innerChine.ClosestPoint(atBx, out t);
            Assert.Equal(0, innerChine.PointAt(t).DistanceTo(atBx), 6);
        }
    }
}
