/*
 * Builds a parametric planing hull as Rhino NURBS geometry from a set of hull parameters. The
 * constructor turns the parameters into fixed control points for the keel, stem, sheer, transom
 * and the inner and outer chine. The geometry getters rebuild their curves and surfaces from those
 * points on each call. Keel, stem and chine curves become sweeps and a network surface for one
 * side. getBasicHullModel joins that side with the transom, mirrors it across the centreplane,
 * caps it, and can cut a step and a bow-thruster tunnel. Shaft gear, rudders, stations,
 * waterlines, buttocks and a few dimensions come from the same geometry, using the active Rhino
 * document's tolerance.
 */
using Rhino;
using Rhino.Display;
using Rhino.Geometry;
using Rhino.Input;
using System;
using System.IO;
using System.Linq;

namespace paraCraft2
{
    /// <summary>
    /// One side of the hull is built at positive Y and mirrored through Y = 0 where a full model is
    /// needed; X runs from the transom at 0 to the bow at loa, and Z is measured from the plane of
    /// the forefoot point k1.
    /// </summary>
    public class planinghull
    {
        /// <summary>
        /// k0 to k3 are the centreline keel and stem points, s0 and s1 the transom and bow ends of
        /// the sheer, and bmax_point the sheer point at maximum beam; the constructor sets them
        /// once and the getters only read them.
        /// </summary>
        Point3d k0, k1, k2, k3, s0, s1, bmax_point;
        /// <summary>
        /// Inner (_i) and outer (_o) chine points at the transom (0), at bxpos (1) and at the stem
        /// (2).
        /// </summary>
        Point3d c0_i, c1_i, c2_i, c0_o, c1_o, c2_o = new Point3d();
        /// <summary>
        /// Main lengths and heights copied from the parameters in the constructor; heights are
        /// measured from the Z = 0 plane that holds the forefoot point.
        /// </summary>
        double loa = 0, forefootx = 0, bmax = 0, bmax_pos = 0, lc = 0, hc = 0, hk = 0, ht = 0;
        /// <summary>
        /// The angles ar, ak, beta, bx, chine_angle and stepAngle are in degrees and are converted
        /// with PI/180 where they are used.
        /// </summary>
        double bt = 0, ar = 0, ak = 0, beta = 0, bx = 0, bxpos = 0, bc = 0, chine_flat = 0, chine_angle = 0,bowFullness, chineFullness, sideCurvature_y, sideCurvature_z, sideChineHeight, sideChineWidth, stepDepth, stepAngle, stepPos;
        /// <summary>
        /// Bow-thruster tunnel, propeller shaft and disc, and rudder sizes, read by the tunnel cut
        /// in getBasicHullModel and by getShaftGear and getRudders; shaftAngle is in degrees.
        /// </summary>
        double tunnelDiameter, tunnelLongPos, tunnelVerticalPos, shaftAngle, discDiameter, discDistFromCl, shaftDiameter, propHubZ, propDistFromTransom, discThickness, rudderBladeChord, rudderBladeSpan, rudderBalance, rudderRake, rudderRadius;
        double rudderDistFromTransom, rudderDistFromCL, rudderThickness, rudderShaftLength, rudderShaftDiameter;
        /// <summary>
        /// Switches that pick construction branches: stemIsStraight in getForefootCurves,
        /// sideIsCurved and sideHasChine for the topside, sideHasStep and hasBowThruster in
        /// getBasicHullModel.
        /// </summary>
        bool stemIsStraight = false, sideIsCurved = false, sideHasChine = false, sideHasStep = false, hasBowThruster = false, hasProps = false,hasRudders=false;
        bool isMultihull = false;
        /// <summary>
        /// chinever2 switches both chine curves to the cubic form with an extra control point at
        /// height hc.
        /// </summary>
        bool chinever2 = false, forefoot2 = false;

        /// <summary>
        /// Copies the parameters into fields first, because the control-point formulas below read
        /// the fields; the points are not reassigned afterwards, so other parameter values need a
        /// new planinghull.
        /// </summary>
        public planinghull(hullParameters parameters)
        {
            loa = parameters.loa;
            forefootx = parameters.forefootx;
            bmax = parameters.bmax;
            bmax_pos = parameters.bmax_pos;
            lc = parameters.lc;
            hc = parameters.hc;
            hk = parameters.hk;
            ht = parameters.ht;
            bt = parameters.bt;
            ar = parameters.ar;
            ak = parameters.ak;
            beta = parameters.beta;
            bx = parameters.bx;
            bxpos = parameters.bxpos;
            bc = parameters.bc;
            chine_flat = parameters.chine_flat;
            chine_angle = parameters.chine_angle;
            bowFullness = parameters.bowFullness;
            chineFullness = parameters.chineFullness;
            sideCurvature_y = parameters.sideCurvature_y;
            sideCurvature_z = parameters.sideCurvature_z;
            sideChineHeight = parameters.sideChineHeight;
            sideChineWidth = parameters.sideChineWidth;
            stepDepth = parameters.stepDepth;
            stepAngle = parameters.stepAngle;
            stepPos = parameters.stepPos;
            tunnelDiameter = parameters.tunnelDiameter;
            tunnelLongPos = parameters.tunnelLongPos;
            tunnelVerticalPos = parameters.tunnerlVerticalPos;
            shaftAngle = parameters.shaftAngle;
            discDiameter = parameters.discDiameter;
            discDistFromCl = parameters.discDistFromCl;
            shaftDiameter = parameters.shaftDiameter;
            propHubZ = parameters.hubZ;
            propDistFromTransom = parameters.discLongPos;
            discThickness = parameters.discThickness;
            rudderBladeChord = parameters.rudderBladeChord;
            rudderBladeSpan = parameters.rudderBladeSpan;
            rudderBalance = parameters.rudderBalance;
            rudderRake = parameters.rudderRake;
            rudderRadius = parameters.rudderRadius;
            rudderDistFromTransom = parameters.rudderDistFromTransom;
            rudderDistFromCL = parameters.rudderDistFromCL;
            rudderThickness = parameters.rudderThickness;
            rudderShaftLength = parameters.rudderShaftLength;
            rudderShaftDiameter = parameters.rudderShaftDiameter;
            stemIsStraight = parameters.stemIsStraight;
            sideIsCurved = parameters.sideIsCurved;
            sideHasChine = parameters.sideHasChine;
            sideHasStep = parameters.sideHasStep;
            hasBowThruster = parameters.hasBowThruster;
            hasProps = parameters.hasPropellers;
            hasRudders = parameters.hasRudders;
            chinever2 = parameters.chinever2;
            forefoot2 = parameters.forefoot2;

            //set control points of keel and stem
            k0 = new Point3d(0, 0, Math.Tan(ar * System.Math.PI / 180) * forefootx);//keel point
            // k1 at height 0 makes the forefoot the lowest keel point, and k0 sits
            // tan(ar)·forefootx above it at the transom, e.g. ar = 2 and forefootx = 5 give about
            // 0.175.
            k1 = new Point3d(forefootx, 0, 0);//forefoot point
            k2 = new Point3d(lc, 0, hc);//below bow point
            k3 = new Point3d(loa, 0, hk); //bow sheer point

            //two outer control points of boat, transom
            s0 = new Point3d(0, 0.5 * bt, ht);
            // s1 is the same point as k3, so the sheer ends on the top of the stem.
            s1 = new Point3d(loa, 0, hk);

            // s is the slope of a straight sheer from (0, ht) to (loa, hk); with ht = 1, hk = 2,
            // loa = 10 and bmax_pos = 4 it is 0.1 and bmax_point sits at Z = 1.4.
            double s = (hk - ht) / loa;
            bmax_point = new Point3d(bmax_pos, bmax * 0.5, s * bmax_pos + ht);

            // Deadrise lifts the inner chine by tan(beta) times its half-breadth 0.5·bc −
            // chine_flat; bc = 3, chine_flat = 0.2 and beta = 20 give 1.3 · 0.364 ≈ 0.47 above the
            // keel height at the transom.
            double deadriseRise = Math.Tan(beta * Math.PI / 180) * (0.5 * bc - chine_flat);
            // The rocker rise at X=0 is tan(ar) times forefootx, the height of the keel point k0.
            double rockerRise = Math.Tan(ar * Math.PI / 180) * forefootx;
            double c0_ordZ_i = deadriseRise + rockerRise;
            c0_i = new Point3d(0, 0.5 * bc - chine_flat, c0_ordZ_i);

            // At X=bxpos the rocker rise is tan(ar) times the distance to the forefoot point.
            rockerRise = Math.Tan(ar * System.Math.PI / 180) * (forefootx - bxpos);
            // At bxpos the angle bx replaces beta while the half-breadth stays the same, so c0_i
            // and c1_i share Y and differ only in X and Z.
            deadriseRise = Math.Tan(bx * Math.PI / 180) * (0.5 * bc - chine_flat);
            double c1_ordZ_i = deadriseRise + rockerRise;
            c1_i = new Point3d(bxpos, 0.5 * bc - chine_flat, c1_ordZ_i);

            // c2_i is k2 itself, so the inner chine runs into the stem at the point where
            // getForefootCurves splits it, and the two rails of the bottom sweep meet there.
            c2_i = new Point3d(lc, 0, hc);

            // The outer chine lies chine_flat further out and tan(chine_angle)·chine_flat higher;
            // chine_flat = 0.2 and chine_angle = 10 raise it by about 0.035.
            double t = Math.Tan(chine_angle * Math.PI / 180);

            c0_o = new Point3d(0, c0_i.Y + chine_flat, c0_i.Z + t*chine_flat);
            c1_o = new Point3d(bxpos, c1_i.Y+chine_flat, c1_i.Z + t * chine_flat);
            c2_o = c2_i;
        }

        /// <summary>
        /// Straight degree-1 keel from the transom point k0 down to the forefoot k1;
        /// getBottomSurfaces joins it to the lower stem piece to form one rail.
        /// </summary>
        public NurbsCurve getKeelCurve()
        {
            NurbsCurve k = NurbsCurve.Create(false, 1, new Point3d[] { k0, k1 });

            return new NurbsCurve(k);
        }

        public Curve[] getForefootCurves()
        {

            // The start tangent follows the keel line k0→k1, so the stem curve leaves the forefoot
            // in the keel's direction and meets it without a kink.
            Vector3d keelTangent = Vector3d.Subtract(new Vector3d(k1), new Vector3d(k0));

            //tangent of stem sheerline
            Vector3d stemTangent = new Vector3d(loa, 0, loa * Math.Tan(ak * Math.PI / 180));

            // Cubic interpolation through k1, k2 and k3; the end tangent rises at ak degrees, e.g.
            // ak = 30 gives a slope of about 0.577 at the bow.
            Curve fc = Curve.CreateInterpolatedCurve(new Point3d[] { k1, k2, k3 }, 3, CurveKnotStyle.ChordSquareRoot, keelTangent, stemTangent);

            if (stemIsStraight == true)
            {
                // Straight-stem branch: the local bc is the line k2→k3 and hides the bc field
                // inside this block; e runs from k1 to k2, starting along the keel direction c and
                // ending along the straight line's direction d, so the join at k2 is tangent.
                Curve bc = NurbsCurve.Create(false, 1, new Point3d[] { k2, k3 });
                Vector3d c = Vector3d.Subtract(new Vector3d(k1), new Vector3d(k0));
                Vector3d d = Vector3d.Subtract(new Vector3d(k3), new Vector3d(k2));
                // This extra point 10% ahead of k1 along X bends the lower stem before
                // it meets the straight upper part. It only works while k1.X stays below k2.X.
                Point3d stemBendPoint = new Point3d(k1.X * 1.1, 0, 0);
                Curve e = Curve.CreateInterpolatedCurve(new Point3d[] { k1, stemBendPoint, k2 }, 3, CurveKnotStyle.Chord, c, d);

                //joining preovious e and bc
                fc = Curve.JoinCurves(new Curve[] { e, bc }, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];
            }

            //getting e curved and bc straight forefoot curve position to split it from curve (stem curve)
            double t = 0;
            // ClosestPoint gives the parameter of k2 on whichever stem curve was built, so the
            // split falls on the point where the chine curves also end.
            fc.ClosestPoint(k2, out t);

            //split curve for 2 curves
            Curve[] tc = fc.Split(t);

            // Index 0 is the whole stem, 1 the piece from k1 to k2 used as the bottom rail, and 2
            // the piece from k2 to k3 used for the topsides; callers index into this order.
            Curve[] forefoot = new Curve[3];

            //original stem curve
            forefoot[0] = fc;

            forefoot[1] = tc[0];

            forefoot[2] = tc[1];

            return forefoot;
        }

        public Curve getSheerCurve()
        {
            // Two quadratic spans meet at bmax_point, with control points p and p2 mirrored about
            // bmax_pos at the full half-breadth; loa = 10, bmax_pos = 4 and bowFullness = 0.5 give
            // p.X = 7 and p2.X = 1.
            Point3d p = new Point3d();

            double sheerSlope = (hk - ht) / loa;

            p.X = (loa - bmax_pos) * bowFullness + bmax_pos;
            p.Y = bmax * 0.5;
            // Every control point, s0 and s1 included, satisfies Z = sheerSlope·X + ht, so the
            // sheer lies in one plane; the deck opening of the mirrored model is then planar,
            // which lets CapPlanarHoles close it in getBasicHullModel.
            p.Z = sheerSlope * p.X + ht;

            Point3d p2 = new Point3d();

            p2.X = bmax_pos - (p.X - bmax_pos);
            p2.Y = bmax * 0.5;
            p2.Z = sheerSlope * p2.X + ht;

            // p2, bmax_point and p lie on one line at Y = bmax/2, so when bowFullness is positive
            // the two spans share a tangent at bmax_point and the sheer is smooth at maximum beam.
            NurbsCurve ce = NurbsCurve.Create(false, 2, new Point3d[] { bmax_point, p, s1 });
            NurbsCurve de = NurbsCurve.Create(false, 2, new Point3d[] { s0, p2, bmax_point });

            Curve[] e = Curve.JoinCurves(new Curve[] { de, ce });
            return e[0];
        }

        public Curve getInnerChineCurve()
        {

            Point3d cfia = new Point3d();

            Point3d c0_i_helper = new Point3d();
            c0_i_helper.X = 0;
            c0_i_helper.Y = c0_i.Y;
            c0_i_helper.Z = c0_i.Z;

            NurbsCurve c0aa = NurbsCurve.Create(false, 2, new Point3d[] { c0_i, c0_i_helper, c1_i });

            // cfia keeps c1_i's breadth and height and sits at chineFullness·lc, so a larger
            // chineFullness carries that breadth further forward before the chine turns in to the
            // stem; lc = 8 and chineFullness = 0.6 put it at X = 4.8.
            cfia.X = chineFullness * lc;
            cfia.Y = c1_i.Y;
            cfia.Z = c1_i.Z;

            NurbsCurve c1aa = NurbsCurve.Create(false, 2, new Point3d[] { c1_i, cfia, c2_i });

            Curve[] c = Curve.JoinCurves(new Curve[] { c0aa, c1aa });

            //lowering chine fullness point for 0.7 * lc if is Chinever2
            if (chinever2 == true)
            {
                // The cubic variant adds a1 on the chine's breadth at height hc, pulling the
                // forward chine up toward the stem height before it reaches c2_i.
                Point3d a1 = new Point3d();
                a1.X = 0.7 * lc;
                a1.Y = c1_i.Y;
                a1.Z = hc;


                NurbsCurve c2 = NurbsCurve.Create(false, 3, new Point3d[] { c1_i, cfia, a1, c2_i });

                c = Curve.JoinCurves(new Curve[] { c0aa, c2 });

            }

            // When the join yields several pieces, only the first is returned.
            return c[0];
        }

        public Curve getOuterChineCurve()
        {
            // Built like the inner chine from the outer points; since c2_o equals c2_i, both
            // chines end at the same stem point and the chine surface between them narrows to
            // nothing there.
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            Point3d cfoa = new Point3d();
            Point3d g1aa = new Point3d();

            Point3d c0_o_helper = new Point3d();
            c0_o_helper.X = 0;
            c0_o_helper.Y = c0_o.Y;
            c0_o_helper.Z = c0_o.Z;

            NurbsCurve c0 = NurbsCurve.Create(false, 2, new Point3d[] { c0_o, c0_o_helper, c1_o });

            cfoa.X = chineFullness * lc;
            cfoa.Y = c1_o.Y;
            cfoa.Z = c1_o.Z;

            NurbsCurve c1 = NurbsCurve.Create(false, 2, new Point3d[] { c1_o, cfoa, c2_o });

            Curve[] g = Curve.JoinCurves(new Curve[] { c0, c1 }, tolerance);

            //lowering chine fullness point for 0.7 * lc if is Chinever2
            if (chinever2 == true)
            {
                cfoa.X = chineFullness * lc;
                cfoa.Y = c1_o.Y;
                cfoa.Z = c1_o.Z;

                g1aa.X = 0.7 * lc;
                g1aa.Y = c1_o.Y;
                g1aa.Z = hc;

                NurbsCurve a = NurbsCurve.Create(false, 3, new Point3d[] { c1_o, cfoa, g1aa, c2_o });

                g = Curve.JoinCurves(new Curve[] { c0, a });

            }

            return g[0];
        }

        /// <summary>
        /// Every point used here has X = 0, so the joined outline is planar for getTransomSurface.
        /// The array holds the bottom line k0→c0_i, the chine flat c0_i→c0_o, the topside profile
        /// from c0_o to s0, and the three joined. The bottom, chine and side surfaces each take one
        /// of the first three.
        /// </summary>
        public Curve[] getTransomSection()
        {

            NurbsCurve a = NurbsCurve.Create(false, 1, new Point3d[] { k0, c0_i });
            NurbsCurve b = NurbsCurve.Create(false, 1, new Point3d[] { c0_i, c0_o });

            Curve[] c;

            if (sideIsCurved == true)
            {
                //get the point in the middle between c0_o and s0 of outer curve to use it for outer transom section.
                Point3d centerOuter = NurbsCurve.Create(false, 1, new Point3d[] { c0_o, s0 }).PointAt(0.5);

                // The bulge point scales the midpoint's Y and Z about the origin, not about the
                // line, so sideCurvature_y = 0.1 moves a midpoint at Y = 1.5 out to 1.65.
                Point3d divOuter = new Point3d(centerOuter.X, centerOuter.Y * (1 + sideCurvature_y), centerOuter.Z * (1 + sideCurvature_z));

                NurbsCurve e0Outer = NurbsCurve.Create(false, 2, new Point3d[] { c0_o, divOuter, s0 });

                c = new Curve[] { a, b, e0Outer, Curve.JoinCurves(new Curve[] { a, b, e0Outer })[0]};
            }
            else
            {
                if (sideHasChine == false)
                {
                    NurbsCurve d0 = NurbsCurve.Create(false, 1, new Point3d[] { c0_o, s0 });

                    c = new Curve[] { a, b, d0, Curve.JoinCurves(new Curve[] { a, b, d0 })[0]};
                }
                else
                {
                    // front_pos is read as a parameter on the line that starts at s0 and ends at
                    // c0_o, taken as 1 − sideChineHeight/100, so sideChineHeight = 20 gives 0.8.
                    double front_pos = 1 - sideChineHeight * 0.01;

                    Curve transom = NurbsCurve.Create(false, 1, new Point3d[] { s0, c0_o });
                    Point3d frontChine = transom.PointAt(front_pos);

                    // frontChineEdge is frontChine moved sideChineWidth toward the centreline; the
                    // joined profile runs from c0_o up to frontChineEdge, out along the ledge to
                    // frontChine and up to s0.
                    Point3d frontChineEdge = new Point3d(frontChine.X, frontChine.Y - sideChineWidth, frontChine.Z);

                    Curve transomChine = NurbsCurve.Create(false, 1, new Point3d[] { frontChineEdge, frontChine });

                    Curve chineTransom = NurbsCurve.Create(false, 1, new Point3d[] { s0, frontChine });

                    Curve chineSide = NurbsCurve.Create(false, 1, new Point3d[] { new Point3d(frontChine.X, frontChine.Y - sideChineWidth, frontChine.Z), c0_o });

                    Curve d = Curve.JoinCurves(new Curve[] { chineSide, chineTransom, transomChine }, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];

                    c = new Curve[] { a, b, d, Curve.JoinCurves(new Curve[] { a, b, d})[0]};
                }
            }

            return c;
        }

        /// <summary>
        /// Sweeps along two rails that both end at k2, the inner chine and the keel joined to the
        /// lower stem piece, with the transom bottom line as section, giving one half of the bottom
        /// from transom to stem.
        /// </summary>
        public Brep getBottomSurfaces()
        {

            Brep bottomSurface = Brep.CreateFromSweep(getInnerChineCurve(), Curve.JoinCurves(new Curve[] { getKeelCurve(), getForefootCurves()[1] })[0], getTransomSection()[0], false, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];

            return bottomSurface;
        }

        public Brep getChineSurfaces()
        {

            // The chine flat is swept between the inner and outer chine with the transom chine
            // line as section, and Flip reverses its orientation before it is returned.
            Brep chineSurface = Brep.CreateFromSweep(getInnerChineCurve(), getOuterChineCurve(), getTransomSection()[1], false, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];

            chineSurface.Flip();

            return chineSurface;
        }

        /// <summary>
        /// When sideHasChine is set, returns the two edges along the side ledge; otherwise both
        /// entries stay null. The construction repeats the one in getSideSurfaces, so the edge
        /// indices must stay in step with it.
        /// </summary>
        public Curve[] getSideChineCurves()
        {
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

            Curve[] b = new Curve[2];

            if (sideHasChine)
            {
                double front_pos = 1 - sideChineHeight * 0.01;

                Curve transom = NurbsCurve.Create(false, 1, new Point3d[] { s0, c0_o });
                Point3d frontChine = transom.PointAt(front_pos);

                Curve chineTransom = NurbsCurve.Create(false, 1, new Point3d[] { frontChine, s0 });

                Curve chineSide = NurbsCurve.Create(false, 1, new Point3d[] { c0_o, new Point3d(frontChine.X, frontChine.Y - sideChineWidth, frontChine.Z) });

                double temp_t = 0;

                // The upper stem is split where it lies as far below the bow sheer as the ledge
                // lies below the transom sheer: ht = 1.5, frontChine.Z = 1.2 and hk = 2.5 aim at Z
                // = 2.2.
                getForefootCurves()[2].ClosestPoint(new Point3d(loa, 0, hk - (ht - frontChine.Z)), out temp_t);

                Curve[] tempCs = getForefootCurves()[2].Split(temp_t);

                // Both sweeps use the sheer and outer chine as rails; the upper one takes the
                // ledge-to-sheer transom line and the stem above the split as sections, the lower
                // one the chine-to-ledge line and the stem below it.
                Brep ChineEdgeTop = Brep.CreateFromSweep(getSheerCurve(), getOuterChineCurve(), new Curve[] { chineTransom, tempCs[1] }, false, tolerance)[0];

                Brep ChineEdgeMid = Brep.CreateFromSweep(getSheerCurve(), getOuterChineCurve(), new Curve[] { chineSide, tempCs[0] }, false, tolerance)[0];

                // The indices follow the edge order CreateFromSweep produces; getSideSurfaces uses
                // the same two edges with transomChine to build the ledge face.
                b[0] = ChineEdgeTop.Edges[2];

                b[1] = ChineEdgeMid.Edges[0];
            }
            return b;
        }

        public Brep getSideSurfaces()
        {
            // Any exception while building the side is caught and null is returned, so callers
            // receive null rather than an exception when a sweep, split or network surface fails.
            try
            {
                double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;


                Brep c = null; //c-> returned brep (join all brep)
                if (!sideHasChine)
                {
                    int o0 = 0;
                    // Without a side chine the topside is one network surface bounded by the outer
                    // chine, sheer, transom topside profile and upper stem; o0 receives the error
                    // code.
                    c = NurbsSurface.CreateNetworkSurface(new Curve[] { getOuterChineCurve(), getSheerCurve(), getTransomSection()[2], getForefootCurves()[2] }, 1, tolerance, tolerance, tolerance, out o0).ToBrep();

                }
                else
                {
                    int o0 = 0;

                    double front_pos = 1 - sideChineHeight * 0.01;

                    Curve transom = NurbsCurve.Create(false, 1, new Point3d[] { s0, c0_o });
                    Point3d frontChine = transom.PointAt(front_pos);

                    Point3d frontChineEdge = new Point3d(frontChine.X, frontChine.Y - sideChineWidth, frontChine.Z);

                    Curve transomChine = NurbsCurve.Create(false, 1, new Point3d[] { frontChineEdge, frontChine });

                    Curve chineTransom = NurbsCurve.Create(false, 1, new Point3d[] { frontChine, s0 });

                    Curve chineSide = NurbsCurve.Create(false, 1, new Point3d[] { c0_o, new Point3d(frontChine.X, frontChine.Y - sideChineWidth, frontChine.Z) });

                    double temp_t = 0;

                    getForefootCurves()[2].ClosestPoint(new Point3d(loa, 0, hk - (ht - frontChine.Z)), out temp_t);

                    Curve[] tempCs = getForefootCurves()[2].Split(temp_t);

                    Brep ChineEdgeTop = Brep.CreateFromSweep(getSheerCurve(), getOuterChineCurve(), new Curve[] { chineTransom, tempCs[1] }, false, tolerance)[0];

                    Brep ChineEdgeMid = Brep.CreateFromSweep(getSheerCurve(), getOuterChineCurve(), new Curve[] { chineSide, tempCs[0] }, false, tolerance)[0];

                    // The ledge face is a network surface between an edge of the upper sweep, an
                    // edge of the lower sweep and the transom ledge line; the three pieces are
                    // then joined into one side brep.
                    Brep ChineEdgeBottom = NurbsSurface.CreateNetworkSurface(new Curve[] { ChineEdgeTop.Edges[2], ChineEdgeMid.Edges[0], transomChine }, 1, tolerance, tolerance, tolerance, out o0).ToBrep();

                    c = Brep.JoinBreps(new Brep[] { ChineEdgeTop, ChineEdgeBottom, ChineEdgeMid }, tolerance)[0];

                    //brep chine edges parts and create one surface from them and combine it with brep return c   
                }

               
                return c;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Closes the transom outline along the centreline with s0→(0, 0, ht)→k0 and fills it with
        /// a planar brep; every point here has X = 0, so the loop is flat.
        /// </summary>
        public Brep getTransomSurface()
        {

            Curve transomOutline = getTransomSection()[3];

            Curve a0 = NurbsCurve.Create(false, 1, new Point3d[] { s0, new Point3d(0, 0, ht) });
            Curve b0 = NurbsCurve.Create(false, 1, new Point3d[] { new Point3d(0, 0, ht), k0 });

            //joining transom section with transom stern
            transomOutline = Curve.JoinCurves(new Curve[] { transomOutline, a0, b0 }, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];

            return Brep.CreatePlanarBreps(transomOutline, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];


        }

        public Brep getBasicHullModel()
        {
            isMultihull = false;
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            Brep hullModel = null;
            if (isMultihull == true)
            {
            }
            else
            {
                // One side is joined from bottom, chine, topside and transom, a copy is mirrored
                // through Y = 0, and the two halves are joined; the side surface is null when its
                // construction failed.
                Brep bottomSurface = getBottomSurfaces();
                Brep chineSurface = getChineSurfaces();
                Brep sideSurface = getSideSurfaces();
                Brep transomSurface = getTransomSurface();
                Brep tbBrep = Brep.JoinBreps(new Brep[] { bottomSurface, chineSurface, sideSurface, transomSurface }, tolerance)[0];
                Brep tbBrep2 = tbBrep.DuplicateBrep();
                tbBrep2.Transform(Transform.Mirror(new Point3d(0, 0, 0), new Vector3d(0, 1, 0)));
                hullModel = Brep.JoinBreps(new Brep[] { tbBrep, tbBrep2 }, tolerance)[0];
                // Caps the remaining planar holes, which include the deck opening made planar by
                // the sheer construction.
                hullModel = hullModel.CapPlanarHoles(tolerance);

                if (sideHasStep == true)
                {
                    // The step cutter is a centreplane profile starting at (0, 0, stepDepth): a
                    // line parallel to the sheer out to stepPos, then 100·hk along a direction
                    // tilted stepAngle from vertical. ht = 1, hk = 2, loa = 10, stepDepth = 0.8
                    // and stepPos = 6 end the first line at Z = 1.4.
                    Curve firstSection = NurbsCurve.Create(false, 1, new Point3d[] { k0, new Point3d(0, 0, stepDepth) });

                    double sheerSlope = (hk - ht) / loa;
                    double y = sheerSlope * stepPos + firstSection.PointAtEnd.Z;

                    Curve secondSection = NurbsCurve.Create(false, 1, new Point3d[] { firstSection.PointAtEnd, new Point3d(stepPos, 0, y) });

                    Vector3d direction = Vector3d.ZAxis;
                    // Rotating +Z about +Y by stepAngle gives (sin, 0, cos), so positive angles
                    // lean the upper line toward the bow; 30 degrees gives an X share of 0.5.
                    direction.Rotate((Math.PI / 180) * stepAngle, Vector3d.YAxis);

                    Curve thirdSection = new Line(secondSection.PointAtEnd, direction, hk * 100).ToNurbsCurve();

                    Curve stepCurve = Curve.JoinCurves(new Curve[] { secondSection, thirdSection }, tolerance)[0];

                    // The profile is extruded bmax to each side and the halves joined, so the
                    // cutter spans Y from −bmax to bmax, wider than the hull's full beam of bmax.
                    Brep stepExtrude1 = Surface.CreateExtrusion(stepCurve, new Vector3d(new Point3d(0, bmax, 0))).ToBrep();
                    Brep stepExtrude2 = Surface.CreateExtrusion(stepCurve, new Vector3d(new Point3d(0, -bmax, 0))).ToBrep();

                    Brep stepExtrude3 = Brep.JoinBreps(new Brep[] { stepExtrude1, stepExtrude2 }, tolerance)[0];

                    // Trim keeps the part on one side of the cutter's orientation; the flip picks
                    // that side, and the block below flips back and trims the untrimmed hull again
                    // when the first result does not join.
                    stepExtrude3.Flip();

                    Brep untrimmedHull = hullModel;
                    Brep trimBrep1 = hullModel.Trim(stepExtrude3, tolerance).FirstOrDefault();
                    // Trim can return the kept piece at either index, so the second is tried when
                    // the first is missing. A failed trim or join gives null, not an exception.
                    if (trimBrep1 == null)
                        trimBrep1 = hullModel.Trim(stepExtrude3, tolerance).ElementAtOrDefault(1);
                    // The cutter is trimmed by the kept hull piece to get the step face that
                    // closes the cut, and both are then joined.
                    Brep trimBrep2 = trimBrep1 == null ? null : stepExtrude3.Trim(trimBrep1, tolerance).FirstOrDefault();

                    hullModel = Brep.JoinBreps(new Brep[] { trimBrep1, trimBrep2 }, tolerance)?.FirstOrDefault();

                    if (hullModel == null)
                    {
                        stepExtrude3.Flip();
                        trimBrep1 = untrimmedHull.Trim(stepExtrude3, tolerance).FirstOrDefault();
                        if (trimBrep1 == null)
                            trimBrep1 = untrimmedHull.Trim(stepExtrude3, tolerance).ElementAtOrDefault(1);
                        trimBrep2 = stepExtrude3.Trim(trimBrep1, tolerance).FirstOrDefault();

                        hullModel = Brep.JoinBreps(new Brep[] { trimBrep1, trimBrep2 }, tolerance)?.FirstOrDefault();
                    }
                }

                if (hasBowThruster == true)
                {
                    // The tunnel axis runs along Y: a circle in the world ZX plane has Y as its
                    // normal, and uncapped cylinders of height bmax and −bmax from that circle
                    // give a pipe from Y = −bmax to bmax through the tunnel position.
                    Point3d tunnelPosition = new Point3d(tunnelLongPos, 0, tunnelVerticalPos);

                    Circle circle1 = new Circle(Plane.WorldZX, tunnelPosition, tunnelDiameter * 0.5);
                    Circle circle2 = new Circle(Plane.WorldZX, tunnelPosition, tunnelDiameter * 0.5);

                    Cylinder cylinder1 = new Cylinder(circle1, bmax);
                    Cylinder cylinder2 = new Cylinder(circle2, -bmax);


                    Brep bPipe = Brep.JoinBreps(new Brep[] { cylinder1.ToBrep(false, false), cylinder2.ToBrep(false, false) }, tolerance)[0];



                    // The first result of the boolean difference replaces the hull.
                    hullModel = Brep.CreateBooleanDifference(hullModel, bPipe, tolerance)[0];
                }

            }
            return hullModel;
        }

        /// <summary>
        /// The disc plane starts as world YZ, whose normal is X, and the shaft direction starts as
        /// X; both get the same rotation of −shaftAngle about Y, so the shaft stays normal to the
        /// disc. X maps to (cos, 0, sin), tilting the shaft up toward the bow; 10 degrees gives
        /// about (0.985, 0, 0.174).
        /// </summary>
        public Brep[] getShaftGear()
        {
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            //DISK CENTER
            Plane p = Plane.WorldYZ;
            p.Rotate(-shaftAngle * Math.PI / 180, new Vector3d(0, 1, 0));
            Circle disk = new Circle(p, discDiameter * 0.5);
            // The disc is built at the origin, then moved to propDistFromTransom along X,
            // discDistFromCl off the centreline and height propHubZ.
            disk.Translate(new Vector3d(propDistFromTransom, discDistFromCl, propHubZ));

            Brep discBrep = Brep.CreatePlanarBreps(disk.ToNurbsCurve(), tolerance)[0];
            discBrep = Brep.CreateFromOffsetFace(discBrep.Faces[0], discThickness, tolerance, true, true);

            Vector3d shaftDirection = new Vector3d(1, 0, 0);
            shaftDirection.Rotate(-shaftAngle * Math.PI / 180, new Vector3d(0, 1, 0));
            // Line(point, vector) spans the unit vector's length of 1 and Extend adds loa at the
            // end, so the shaft runs 1 + loa forward from the disc centre.
            Line shaftLine = new Line(disk.Center, shaftDirection);
            shaftLine.Extend(0, loa);
            Brep shaftPipe = Brep.CreatePipe(shaftLine.ToNurbsCurve(), shaftDiameter * 0.5, true, PipeCapMode.None, true, tolerance, tolerance)[0];

            // The pipe is split by the bottom surface and the first piece is kept; which piece
            // comes first is set by Split.
            Brep trimShaft1 = shaftPipe.Split(getBottomSurfaces(), tolerance)[0];


            //create mirrored parts for hulls
            Brep trimShaft2 = (Brep)trimShaft1.Duplicate();
            trimShaft2.Transform(Transform.Mirror(new Point3d(0, 0, 0), new Vector3d(0, 1, 0)));

            Brep discBrep2 = (Brep)discBrep.Duplicate();
            discBrep2.Transform(Transform.Mirror(new Point3d(0, 0, 0), new Vector3d(0, 1, 0)));

            // Result order: shaft, disc, mirrored shaft, mirrored disc.
            Brep[] shaftGear = new Brep[4];

            shaftGear[0] = trimShaft1;
            shaftGear[1] = discBrep;
            shaftGear[2] = trimShaft2;
            shaftGear[3] = discBrep2;

            return shaftGear;
        }

        public Brep[] getRudders()
        {
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;

            Point3d rudderCenterPoint = new Point3d(rudderDistFromTransom, rudderDistFromCL, 0);
            // The blade hangs from the first point where (rudderDistFromTransom, rudderDistFromCL,
            // 0), projected in +Z, meets the bottom surface.
            Point3d rudderReferencePoint = Rhino.Geometry.Intersect.Intersection.ProjectPointsToBreps(new Brep[] { getBottomSurfaces() }, new Point3d[] { rudderCenterPoint }, new Vector3d(0, 0, 1), tolerance)[0];


            // The blade is drawn in the XZ plane with one corner at the origin, chord along X and
            // span along Z.
            Point3d p0 = new Point3d(rudderBladeChord, 0, 0);
            Point3d p1 = new Point3d(rudderBladeChord, 0, rudderBladeSpan);
            Point3d p2 = new Point3d(0, 0, rudderBladeSpan);
            Point3d p3 = new Point3d(0, 0, 0);

            Curve c0 = new Line(p0, p1).ToNurbsCurve();
            Curve c1 = new Line(p2, p3).ToNurbsCurve();
            Curve c2 = new Line(p3, p0).ToNurbsCurve();

            // c3 and c5 both start at rudderRake as a normalized length along c1, so the outline
            // closes whatever the blade span (the curve's own parameter runs over its length).
            Curve c3 = new Line(c1.PointAtNormalizedLength(rudderRake), p1).ToNurbsCurve();
            // With join and trim set, the fillet rounds the corner at p0 with rudderRadius and
            // returns c0 and c2 as one curve from p1 round to p3.
            Curve c4 = Curve.CreateFilletCurves(c0, c0.PointAtEnd, c2, c2.PointAtEnd, rudderRadius, true, true, true, tolerance, tolerance)[0];
            Curve c5 = new Line(c1.PointAtNormalizedLength(rudderRake), p3).ToNurbsCurve();

            // The outline runs from the rake point to p1, round the filleted corner to p3 and
            // back, cutting off the corner at p2; rudderRake = 0.3 starts the cut 30% of the span
            // down from the top.
            Curve outline = Curve.JoinCurves(new Curve[] { c3, c4, c5 }, tolerance)[0];

            Brep startRudderBlade = Brep.CreatePlanarBreps(outline, tolerance)[0];

            // The stock point sits on c3 at 1 − rudderBalance of its length from the rake point,
            // so rudderBalance = 0.25 puts it three quarters of the way to p1; the blade is moved
            // so this point lands on the hull reference point.
            Point3d centerOfHole = c3.PointAtNormalizedLength(1 - rudderBalance);
            Vector3d moveRudderBlade = Point3d.Subtract(rudderReferencePoint, centerOfHole);

            double halfThickness = rudderThickness * 0.5;

            // The planar blade is thickened with half of rudderThickness and the both-sides flag
            // set, then translated.
            Brep rudderBlade = Brep.CreateFromOffsetFace(startRudderBlade.Faces[0], halfThickness, tolerance, true, true);
            rudderBlade.Translate(moveRudderBlade);

            // The same move is applied to the stock point, so the shaft starts on the hull bottom
            // and rises rudderShaftLength straight up.
            centerOfHole.Transform(Transform.Translation(moveRudderBlade));
            Point3d p4 = new Point3d(centerOfHole.X, centerOfHole.Y, centerOfHole.Z + rudderShaftLength);
            Curve c6 = new Line(centerOfHole, p4).ToNurbsCurve();
            Brep shaft = Brep.CreatePipe(c6, rudderShaftDiameter * 0.5, false, PipeCapMode.None, true, tolerance, tolerance)[0];

            Brep shaft2 = (Brep)shaft.Duplicate();
            Brep rudderBlade2 = (Brep)rudderBlade.Duplicate();


            shaft2.Transform(Transform.Mirror(new Point3d(0, 0, 0), new Vector3d(0, 1, 0)));
            rudderBlade2.Transform(Transform.Mirror(new Point3d(0, 0, 0), new Vector3d(0, 1, 0)));

            // Result order: shaft, blade, mirrored shaft, mirrored blade.
            Brep[] rudders = new Brep[4];

            rudders[0] = shaft;
            rudders[1] = rudderBlade;
            rudders[2] = shaft2;
            rudders[3] = rudderBlade2;

            return rudders;
        }

        /// <summary>
        /// Without a step the joined side surfaces are returned; with a step the full stepped model
        /// is rebuilt and cut by the centreplane through (0, 0, 0), (loa, 0, 0) and (loa, 0, hk),
        /// keeping the first trim result.
        /// </summary>
        public Brep getHalfBasicModel()
        {
            double tolerance = RhinoDoc.ActiveDoc.ModelAbsoluteTolerance;
            Brep bottomSurface = getBottomSurfaces();
            Brep chineSurface = getChineSurfaces();
            Brep sideSurface = getSideSurfaces();
            Brep transomSurface = getTransomSurface();
            Brep halfHullModel = Brep.JoinBreps(new Brep[] { bottomSurface, chineSurface, sideSurface, transomSurface }, RhinoDoc.ActiveDoc.ModelAbsoluteTolerance)[0];

            if (sideHasStep == false)
            {
                return halfHullModel;
            }
            else
            {
                halfHullModel = getBasicHullModel();
                //create plane for trim step in half model
                Plane halfPlane = new Plane(new Point3d(0, 0, 0), new Point3d(loa, 0, 0), new Point3d(loa, 0, hk));
                halfHullModel = halfHullModel.Trim(halfPlane, tolerance)[0];

                return halfHullModel;
            }
        }

        public Curve[] getStations(int numOfSections)
        {
            // Spacing loa/(n+1) from X = 0 gives contour planes every 1/(n+1) of the length; loa =
            // 10 and numOfSections = 4 give 2.0. The returned array comes from
            // CreateContourCurves, so its length depends on how many cuts meet the hull, not on
            // numOfSections.
            double stationDistance = loa / (numOfSections + 1.0);
            Curve[] stations = new Curve[numOfSections];
            stations = Rhino.Geometry.Brep.CreateContourCurves(getBasicHullModel(), new Point3d(0, 0, 0), new Point3d(loa, 0, 0), stationDistance);

            return stations;
        }

        public Curve[] getWaterlines(double distance)
        {
            // Horizontal contours from Z = 0 up to the bow sheer height hk; as with the stations,
            // the returned array replaces the allocated one.
            int numberOfWaterlines = (int)(hk / distance);
            Curve[] waterlines = new Curve[numberOfWaterlines];

            waterlines = Rhino.Geometry.Brep.CreateContourCurves(getBasicHullModel(), new Point3d(0, 0, 0), new Point3d(0, 0, hk), distance);

            return waterlines;
        }

        public Curve[] getButtocks(double distance)
        {
            int numberOfButtocks = (int)(bmax / distance);
            Curve[] buttocks = new Curve[numberOfButtocks];

            // Buttock planes are spaced across Y from −bmax to bmax, covering both halves of the
            // mirrored model.
            buttocks = Rhino.Geometry.Brep.CreateContourCurves(getBasicHullModel(), new Point3d(0, -bmax, 0), new Point3d(0, bmax, 0), distance);

            return buttocks;
        }

        

        public double getBmax() { return bmax; }

        public double getHullLength() { return loa; }

        public double getMaxChineBeam()
        {

            // All inner chine control points have Y at most 0.5·bc − chine_flat, reached at c0_i,
            // so this returns bc − 2·chine_flat; bc = 3 and chine_flat = 0.2 give 2.6.
            BoundingBox b = getInnerChineCurve().GetBoundingBox(true);

            return 2.0 * b.Max.Y;
        }

        /// <summary>
        /// Returns bx, the deadrise in degrees used at bxpos, not the transom value beta.
        /// </summary>
        public double getDeadrise() { return bx; }

        public double getLc() { return lc; }

        /// <summary>
        /// The area of one bottom half is doubled to cover both sides.
        /// </summary>
        public double getAp() { return 2.0 * getBottomSurfaces().GetArea(); }

        public double getBc() { return bc; }
    }
}
