/*
 * Computes hydrostatic properties of a hull Brep at a given waterline height. solveWithDraught
 * cuts the hull with a horizontal surface at Z = draught and stores volume, weight, centres,
 * waterplane area and inertia, BMt and form coefficients in fields that the getters and getSummary
 * read. solveWithWeight converts a target weight into a volume ratio, bisects f (which returns
 * sv.getVolumeDifference) for a zero on [0, 1], then calls solveWithDraught with the height found.
 */
using System;

using Rhino;
using Rhino.Commands;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace paraCraft2.Hydrostatics
{
    public class hydrostaticsSolver
    {
        Brep hull;
        Brep waterSurface;
        Brep immersedVolume = null;
        Brep waterPlane = null;
        /// <summary>
        /// Static, so one instance is shared by every solver; solveWithWeight replaces it before
        /// the search and f reads it.
        /// </summary>
        static sliceVolume sv;

        double tolerance = 0;
        double density = 0;
        double draught = 0;
        double volume = 0;
        double weight = 0;
        Point3d cob = new Point3d();
        Point3d cof = new Point3d();
        double lwl = 0;
        double bwl = 0;
        double awp = 0;
        double waterplaneMoments = 0;
        double bmt = 0;
        double cb = 0;
        double cm = 0;
        double cp = 0;
        double cwp = 0;

        double ax = 0;

        private delegate double Function(double x);

        public hydrostaticsSolver(Brep geometry, double rho, double tolerance)
        {
            hull = geometry;
            density = rho;
            this.tolerance = tolerance;            
        }

        public void solveWithDraught(double t)
        {
            try
            {
                BoundingBox bbox = hull.GetBoundingBox(true);

                draught = t;
                // The rectangle at Z = draught spans ±1.5 times the box's Max.X and ±2 times its
                // Max.Y, e.g. Max.X 10 and Max.Y 2 give x from -15 to 15 and y from -4 to 4.
                Point3d a0 = new Point3d(-1.5 * bbox.Max.X, 2.0 * bbox.Max.Y, draught);
                Point3d a1 = new Point3d(-1.5 * bbox.Max.X, 2.0 * -bbox.Max.Y, draught);
                Point3d a2 = new Point3d(1.5 * bbox.Max.X, 2.0 * bbox.Max.Y, draught);
                Point3d a3 = new Point3d(1.5 * bbox.Max.X, 2.0 * -bbox.Max.Y, draught);

                waterSurface = NurbsSurface.CreateFromCorners(a0, a2, a3, a1).ToBrep();
                waterSurface.Flip();          

                // The first piece of the split is taken as the immersed volume, and the first
                // piece of the flipped surface trimmed by the hull as the waterplane.
                immersedVolume = Brep.CreateBooleanSplit(hull, this.waterSurface, tolerance)[0];
                waterPlane = this.waterSurface.Trim(hull, tolerance)[0];

                // Volumen
                VolumeMassProperties vmp = VolumeMassProperties.Compute(immersedVolume);
                // Volume is rounded before weight, BMt and the coefficients use it: 12.3456
                // becomes 12.35, and density 1025 then gives weight 12658.75.
                volume = Math.Round(vmp.Volume, 2);
                cob = vmp.Centroid;
                weight = volume * density;

                // Waterplane
                AreaMassProperties amp = AreaMassProperties.Compute(waterPlane);
                awp = Math.Round(amp.Area, 2);
                cof = amp.Centroid;

                Point3d[] cornerPts = waterPlane.GetBoundingBox(true).GetCorners();
                // GetCorners lists Min, then (Max.X, Min.Y), then (Max.X, Max.Y), so these
                // differences are the waterplane's X length and Y breadth.
                lwl = Math.Round(cornerPts[1].X - cornerPts[0].X, 2);
                bwl = Math.Round(cornerPts[2].Y - cornerPts[1].Y, 2);

                // BMt
                waterplaneMoments = amp.CentroidCoordinatesSecondMoments[1];
                bmt = waterplaneMoments / volume;

                // Waterline Integrals
                double midspan = lwl * 0.5;
                // A line across x = lwl / 2, reaching twice the breadth to each side, is projected
                // along Z onto the immersed volume; the area enclosed by the first joined curve is
                // the section area ax.
                Curve ml = NurbsCurve.Create(false, 1, new Point3d[] { new Point3d(midspan, -bwl * 2, 0), new Point3d(midspan, bwl * 2, 0) });
                Curve mlt = Curve.JoinCurves(Curve.ProjectToBrep(ml, new Brep[] { immersedVolume }, new Vector3d(0, 0, 1), tolerance), tolerance)[0];
                ax = AreaMassProperties.Compute(mlt, tolerance).Area;

                // block coefficients
                cb = volume / (lwl * bwl * draught);
                cwp = awp / (lwl * bwl);
                cm = ax / (bwl * draught);
                cp = volume / (ax * lwl);
            }
            catch
            {
                // Any failure lands here; fields assigned earlier in this call, draught first,
                // keep their new values and the rest keep their previous ones.
                System.Windows.Forms.MessageBox.Show("Unable to calculate hydrostatics!");
            }
        }

        public void solveWithWeight(double targetWeight, int maxIterations)
        {
            double targetVolume = targetWeight / density;
            double vol = hull.GetVolume();
            double target_volumeRatio = targetVolume / vol;

            sv = new sliceVolume(hull, target_volumeRatio, tolerance);
            int counter = 0;

            // Over [0, 1] with tolerance 1e-15 the search stops after at most 50 halvings, since
            // 2^-50 ≈ 8.9e-16, even when maxIterations is larger.
            double root = BisectionRootFinding(f, 0, 1, 1e-15, maxIterations, out counter);
            
            // The Z of the point at parameters (0, 0) on the surface sv.planeAt returns becomes
            // the draught.
            double targetheight = sv.planeAt(root).PointAt(0,0).Z;
            solveWithDraught(targetheight);
        }

        private double f(double x)
        {
            return sv.getVolumeDifference(x);
        }

        /// <summary>
        /// Each pass halves len and tests m = left + len; a sign change between f(left) and f(m)
        /// moves right to m, otherwise left moves to m. On [0, 1] the first test is 0.5, then 0.25
        /// or 0.75. Returns m if f(m) is exactly zero, otherwise left.
        /// </summary>
        private double BisectionRootFinding(Function f, double left, double right, double tol, int maxIter, out int counter)
        {
            counter = 0;
            double fleft = f(left);
            double fright = f(right);

            double m = 0;
            double fm;

            double len = right - left;

            for (counter = 0; counter < maxIter && len > tol; counter++)
            {
                len *= 0.5;
                m = left + len;
                fm = f(m);

                if (fm == 0.0)
                    return m;

                // Else subdivide the interval, keeping the endpoint with the opposite sign of f(m).
                if (fleft * fm < 0)
                    fright = f(right = m);
                else
                    fleft = f(left = m);
            }
            return left;
        }

        public string getSummary()
        {
            // Each value is rounded to two decimals and tab-labelled, with CRLF between lines; LCB
            // and LCF are the X coordinates of the centres.
            string txt =
                "Draught\t\t" + Math.Round(draught, 2).ToString() + "\r\n" +
                "LWL\t\t" + Math.Round(lwl, 2).ToString() + "\r\n" +
                "BWL\t\t" + Math.Round(bwl, 2).ToString() + "\r\n" +
                "Volume\t\t" + Math.Round(volume, 2).ToString() + "\r\n" +
                "Disp. weight\t" + Math.Round(weight, 2).ToString() + "\r\n" +
                "LCB\t\t" + Math.Round(cob.X, 2).ToString() + "\r\n" +
                "LCF\t\t" + Math.Round(cof.X, 2).ToString() + "\r\n" +
                "AWP\t\t" + Math.Round(awp, 2).ToString() + "\r\n" +
                "Iyy\t\t" + Math.Round(waterplaneMoments, 2).ToString() + "\r\n" +
                "BMt\t\t" + Math.Round(bmt, 2).ToString() + "\r\n" +
                "Cb\t\t" + Math.Round(cb, 2).ToString() + "\r\n" +
                "Cwp\t\t" + Math.Round(cwp, 2).ToString() + "\r\n" +
                "Cp\t\t" + Math.Round(cp, 2).ToString() + "\r\n" +
                "Cm\t\t" + Math.Round(cm, 2).ToString();

            return txt;
        }

        public double getLwl() { return lwl; }
        public double getBwl() { return bwl; }
        public double getDraught() { return draught; }
        public double getVolume() { return volume; }
        public double getWeight() { return weight; }
        public double getAwp() { return awp; }
        public double getWpmoments() { return waterplaneMoments; }
        public Brep getWaterplane() { return waterPlane; }
        public Brep getImmersedVolume() { return immersedVolume; }
        public Point3d getCob() { return cob; }
        public Point3d getCof() { return cof; }

        public double getDensity() { return density; }
    }
}
