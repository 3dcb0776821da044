/*
 * Estimates calm-water resistance and power of a planing hull at a given speed from empirical
 * formulas, working internally in feet, pounds, slugs and seconds. The constructor copies hull and
 * appendage data and converts metric hull data to those units once; getResistance is the only
 * public entry point. For each speed it uses Brent's method to find the trim at which the pitching
 * moments sum to zero, calling calcResistance for every trial trim. calcResistance relies on
 * Newton-iterated lift and wetted-length solutions and on separate appendage, trim-tab and
 * air-drag helpers. The result is checked against validity ranges, and if any check fails its
 * values are replaced by NaN and a warning is attached.
 */
using MathNet.Numerics.RootFinding;
using System;
using System.Diagnostics;


namespace paraCraft2
{
    class Savitsky
    {
        Boat boat;

        /// <summary>
        /// After conversion the formulas treat density as slugs per cubic foot and viscosity as
        /// square feet per second, so imperial input must already be in those units.
        /// </summary>
        double density;
        double viscosity;
        /// <summary>
        /// Added to the smooth-plate friction coefficient of the hull only; appendage friction does
        /// not use it.
        /// </summary>
        double dcf;
        /// <summary>
        /// Scales how much of the M-factor correction is applied: 0 leaves resistance unchanged, 1
        /// applies it in full.
        /// </summary>
        double MFactor_multiplier;
        /// <summary>
        /// Air drag coefficient, applied to crossArea in get_air_drag.
        /// </summary>
        double cd;
        /// <summary>
        /// Percentage of bare hull resistance added as margin, so 10 adds 10 percent.
        /// </summary>
        double margin;
        /// <summary>
        /// Percentage efficiency that divides effective power to give shaft power; 50 doubles it.
        /// </summary>
        double opc;

        bool blountfox_option;

        double lwl;
        double bc;

        /// <summary>
        /// Degrees; used both through trigonometric calls and directly as a number inside the
        /// empirical formulas.
        /// </summary>
        double beta;
        /// <summary>
        /// Weight in pounds; volume is derived as disp / (g * density), so 10,000 lb in water of
        /// 1.99 slug per cubic foot gives about 156 cubic feet.
        /// </summary>
        double disp;
        double volume;
        double lcg;
        double vcg;

        /// <summary>
        /// Gravitational acceleration in feet per second squared, matching the imperial working
        /// units.
        /// </summary>
        double g = 32.174;
        /// <summary>
        /// Kept in degrees and never converted. calcResistance declares a local of the same name,
        /// which hides this field only inside that method.
        /// </summary>
        double epsilon; //Shaft angle


        /// <summary>
        /// A point on the thrust line, used with epsilon to place that line for the moment balance.
        /// </summary>
        double lce;
        double vce;

        double crossArea;
        double vcp;

        /// <summary>
        /// Appendage inputs keep their own units flag and are converted on every call by the helper
        /// methods.
        /// </summary>
        Rudder rudders;
        Shaft shafts;
        Strut struts;
        Trimtab tabs;

        /// <summary>
        /// Any units value other than exactly "Metric" takes the imperial branch; in the metric
        /// branch lengths become feet, areas square feet, mass pounds and density slugs per cubic
        /// foot, while angles stay in degrees.
        /// </summary>
        public Savitsky(Boat hull, double water_density, double kinematic_viscosity, double dcf, double MFactor_multiplier, double cd, double margin, double opc, bool blountfox_option)
        {
            this.boat = hull;

            density = water_density;
            viscosity = kinematic_viscosity;
            this.dcf = dcf;
            this.MFactor_multiplier = MFactor_multiplier;
            this.cd = cd;
            this.margin = margin;
            this.opc = opc;
            this.blountfox_option = blountfox_option;

            this.beta = hull.beta;

            this.rudders = hull.rudders;
            this.struts = hull.struts;
            this.shafts = hull.shafts;
            this.tabs = hull.trim_tabs;

            if (hull.units == "Metric")
            {
                this.density = water_density * 0.00194032;
                this.viscosity = kinematic_viscosity * 10.7639;
                this.lwl = hull.lwl * 3.28084;
                this.bc = hull.bc * 3.28084;
                this.disp = hull.disp * 2.20462;
                this.volume = disp / (g * density);
                this.lcg = hull.lcg * 3.28084;
                this.vcg = hull.vcg * 3.28084;
                this.epsilon = hull.thrust_angle;
                this.lce = hull.lce * 3.28084;
                this.vce = hull.vce * 3.28084;
                this.crossArea = hull.cross_area * 10.7639;
                this.vcp = hull.vcp * 3.28084;
            }
            else
            {
                this.lwl = hull.lwl;
                this.bc = hull.bc;
                this.disp = hull.disp;
                this.volume = disp / (g * density);
                this.lcg = hull.lcg;
                this.vcg = hull.vcg;
                this.epsilon = hull.thrust_angle;
                this.lce = hull.lce;
                this.vce = hull.vce;
                this.crossArea = hull.cross_area;
                this.vcp = hull.vcp;
            }
        }

        /// <summary>
        /// Always returns a resistanceData, whether or not the checks pass; only the values inside
        /// differ.
        /// </summary>
        public resistanceData getResistance(double speed)
        {
            // Speed is in knots; 20 knots becomes about 33.8 ft/s.
            double velocity = 1.68781 * speed;
            double rnL = velocity/ Math.Sqrt(g * lwl);
            // Only the volume and beam Froude numbers feed the validity checks; the length one is
            // just passed to the result.
            double rnV = velocity / Math.Sqrt(g * Math.Pow(volume, 0.33));
            double rnC = velocity / Math.Sqrt(g * bc);


            //Brents method to find results for equation >>> "sum of moments = 0" <<<
            Func<double, double> function = delegate (double trim)
            {
                // Each trial trim reruns the full resistance calculation, including all appendage
                // and trim-tab work.
                resResult res = calcResistance(velocity, trim);
                double a = Math.Tan(Math.PI / 180.0D * epsilon);
                double angle_beta = Math.Tan(Math.PI / 180.0D * beta);
                double sin_epsi_trim = Math.Sin(Math.PI / 180.0D * (trim + epsilon));   //Thrusters effort Y axis.
                double sin_trim = Math.Sin(Math.PI / 180.0D * trim);
                double cos_trim = Math.Cos(Math.PI / 180.0D * trim);
                double cos_epsi = Math.Cos(Math.PI / 180.0D * epsilon);
                // Trim-tab lift is taken off the weight the hull carries. Element 4 of the tab
                // array is lift times its lever arm, so subtracting it from disp * lcg shifts the
                // net centre of gravity by the tab moment.
                double disp_net = disp - get_trimtabs_res_lift(velocity,trim)[3];  //Net displacement
                double tabLift = get_trimtabs_res_lift(velocity, trim)[4];
                double lcpNet = (disp * lcg - tabLift) / disp_net;

                // XZ0 and XZ1 are vertical intercepts of two lines with slope a, one through (lce,
                // vce) and one through (lcg, vcg); their difference divided by sqrt(a^2 + 1) is
                // the perpendicular distance between them. With a shaft angle of 0, a is 0 and
                // z_cg is simply vcg - vce.
                double XZ0 = vce -a * lce; 
                double XZ1 = vcg - a * lcg;
                double z_cg = (XZ1 - XZ0) / Math.Sqrt(Math.Pow(a, 2) + 1);  //Arm distance from thruster line to CG

                double l_ar = lcpNet - res.lcp;  //Arm distance from lift to CG
                double l_vr = vcg - bc / 4 * angle_beta;    //Arm distance from friction resistance to CG
                double l_vf = vcg - vcp;    //Arm distance from total resistance to CG

                double momentLiftDrag = disp_net * ((1 - sin_trim * sin_epsi_trim) * (l_ar/cos_trim) - z_cg * sin_trim) + (l_vr - z_cg) * res.hull_friction_res;
                double momentAirDrag = res.air_drag * (l_vf + l_ar*sin_epsi_trim + z_cg*cos_trim/cos_epsi);

                double momentSum = momentLiftDrag + momentAirDrag;

                return momentSum;
            };

            double trim_result = 0.0D;
            // Trim is searched between 0.5 and 10 degrees to accuracy 0.001. If FindRoot throws,
            // the exception only goes to debug output and trim stays 0, which then fails the trim
            // check and yields NaN results.
            try { trim_result = Brent.FindRoot(function, 0.5D, 10.0D, 0.001, 1000000); }
            catch (Exception e) { Debug.WriteLine(e); }

            // Recomputed once at the accepted trim to get the reported values.
            resResult resultados = calcResistance(velocity, trim_result);

            String commentCollectiveString = "";

            //Quality checks
            Boolean rnVChecked = false;
            Boolean rnCChecked = false;
            Boolean cvChecked = false;
            Boolean trimChecked = false;
            // Limits: volume Froude number at least 1, beam Froude number 0.6 to 13, wetted
            // length-to-beam ratio below 4, trim 2 to 15 degrees. The first message assigns, later
            // ones append.
            if (rnV < 1) commentCollectiveString = "Froude volume <1. "; else rnVChecked = true;
            if (rnC < 0.6 || rnC > 13) commentCollectiveString += "Speed coefficient out of boundary limits. "; else rnCChecked = true;
            double cv = resultados.lambda_ratio;
            if (cv >= 4) commentCollectiveString += "\nWetted length to beam ratio out of boundary limits. "; else cvChecked = true;
            double trim_result_b = resultados.trim;
            if (trim_result_b < 2 || trim_result_b > 15) commentCollectiveString += "\nTrim angle out of boundary limits. "; else trimChecked = true;

            resistanceData resistencia;
            if (rnCChecked && cvChecked && trimChecked == true && rnVChecked == true)
            {
                // On success the warnings are replaced by a mode label; since rnC is already at
                // least 0.6 here, pre-planing effectively covers 0.6 to 1.5.
                if (rnC >= 0.5 && rnC <= 1.5) commentCollectiveString = "\n Pre-planing mode. "; else commentCollectiveString = "\n Planing mode. ";
                resultados.comments += commentCollectiveString;
                resistencia = new resistanceData(resultados, boat.units, speed, rnL, rnV, rnC, boat.drive_loss);
                
            }
            else
            {
                // On any failed check every numeric output becomes NaN, so an out-of-range speed
                // carries no numeric estimate, and the warnings are appended to the comments.
                resultados.hull_friction_res = Double.NaN;
                resultados.bare_hull_res = Double.NaN;
                resultados.rudders_fr_res = Double.NaN;
                resultados.struts_fr_res = Double.NaN;
                resultados.shafts_fr_res = Double.NaN;
                resultados.trim_tabs_res = Double.NaN;
                resultados.trim_tabs_lift = Double.NaN;
                resultados.appendage_res = Double.NaN;
                resultados.air_drag = Double.NaN;
                resultados.margin_res = Double.NaN;
                resultados.total_res = Double.NaN;
                resultados.trim = Double.NaN;
                resultados.lcp = Double.NaN;
                resultados.cr_trim = Double.NaN;
                resultados.lambda_ratio = Double.NaN;
                resultados.wet_keel_length = Double.NaN;
                resultados.draught_at_keel = Double.NaN;
                resultados.effective_power = Double.NaN;
                resultados.shaft_power = Double.NaN;
                resultados.comments += commentCollectiveString;
                resistencia = new resistanceData(resultados, boat.units, speed, rnL, rnV, rnC, boat.drive_loss);
                
            }

            return resistencia;
        }
        /// <summary>
        /// Computes all forces for a velocity in ft/s and a trim in degrees; it does not test
        /// equilibrium, which the Brent search in getResistance handles.
        /// </summary>
        private resResult calcResistance(double velocity, double trim)
        {

            //Trim comment init
            String trimComment = "";

            //Init vars
            double cos_trim = Math.Cos(Math.PI / 180.0D * trim);
            double tan_trim = Math.Tan(Math.PI / 180.0D * trim);
            // Element 3 of the trim-tab array is tab lift, so the lift coefficient is based on
            // weight minus tab lift.
            double tabLift = get_trimtabs_res_lift(velocity, trim)[3];
            double disp_net = disp - tabLift;

            double rnC = velocity / Math.Sqrt(g * bc);  //Coefficient of speed

            // Example: 10,000 lb net, density 1.99, 33.8 ft/s and beam 8 ft give 10,000 / (0.5 *
            // 1.99 * 1142 * 64), about 0.137.
            double Cvc = disp_net / (0.5 * density * Math.Pow(velocity, 2) * Math.Pow(bc, 2));  //Beam speed coefficient

            double Cl0 = get_lift_coefficient(Cvc);   //Computed lift Coefficient

            double lambda = get_lambda(trim, rnC, Cl0);

            //Appendage length correction
            double vBtb = 180.0D / Math.PI * Math.Atan(Math.PI * Math.Tan(Math.PI / 180.0D * trim) / 2 / Math.Tan(Math.PI / 180.0D * beta));  //Angulo de velocidad de impacto
            // This local is an angle derived from trim and beta, not the shaft angle; because it
            // hides the field, code added below that needs the shaft angle must use this.epsilon.
            double epsilon = 2 * vBtb;  //Angulo de spray
            // Since epsilon equals 2 * vBtb, the term reduces to cot(2 * vBtb) / (4 cos beta) and
            // grows without bound as trim approaches 0.
            double appendage_correction = Math.Cos(Math.PI / 180.0D * epsilon) / (4 * Math.Sin(Math.PI / 180.0D * (2 * vBtb)) * Math.Cos(Math.PI / 180.0D * beta));
            // The corrected lambda drives wetted length, spray-corrected velocity, friction, lcp
            // and wetted keel length, and is the lambda passed into the result.
            lambda += appendage_correction;

            //Wetting lenght
            double wl = lambda * bc;

            //Velocity after the impact (after formation of spray)
            double vp = velocity*Math.Sqrt(1- (0.012 * Math.Sqrt(lambda) * Math.Pow(trim, 1.1) - 0.0065 * beta * Math.Pow(0.012 * Math.Sqrt(lambda)*Math.Pow(trim,1.1), 0.6))/(lambda * Math.Cos(Math.PI / 180.0D * trim)));

            //Reynolds number
            double reynolds = vp * wl / viscosity;

            //Smooth  plate friction coefficient
            double cf = 0.075 / Math.Pow(Math.Log10(reynolds) - 2, 2);

            //Total friction drag
            double hullFrictionRes = (cf + dcf) * density * 0.5 * Math.Pow(vp, 2) * lambda * Math.Pow(bc,2) / Math.Cos(Math.PI / 180.0D * beta);

            //Hydrodynamic resistance force
            double bareHullRes = disp * tan_trim + (hullFrictionRes / cos_trim);

            //Blount & Fox correction
            if (blountfox_option == true)
            {
                // The M factor is evaluated at the volume Froude number and blended with 1 by
                // MFactor_multiplier.
                double MFactor = get_MFactor(velocity, MFactor_multiplier);
                // Only bare hull resistance, which uses the full disp rather than disp_net, is
                // scaled; the margin below is taken on the scaled value.
                bareHullRes = MFactor * bareHullRes;
            }

            //Inmersion env Vs Plano
            double pitchLimit = 0;
            // The porpoising limit is computed only for rnC from 2 to 5; otherwise pitchLimit
            // stays 0 and no stability comment is made.
            if (rnC >= 2 && rnC <= 5) pitchLimit = 0.1197 * Math.Pow(beta, 0.7651) * Math.Exp(15.7132 * Math.Sqrt(Cl0 / 2) * Math.Pow(beta, -0.2629));

            //Determine if vessel is porpoising
            if (trim >= pitchLimit && pitchLimit > 0)
                {
                // Trim at or above the limit counts as porpoising.
                trimComment = "Vessel is porpoising. "; }
            else if (trim < pitchLimit && pitchLimit > 0) { trimComment = "Vessel is stable. "; }


            

            double marginRes = bareHullRes * margin / 100;

            //Rudder effect
            double rudderFrictionRes = get_rudder_friction_res(velocity);

            //Struts effect
            double strutFrictionRes = get_strut_friction_res(velocity);

            //Shaft appendage effect
            double shaftRes = get_shaft_res_lift(velocity)[0];

            //Trim Tabs effect
            double trimTabRes = get_trimtabs_res_lift(velocity, trim)[0];

            //Air drag
            double airDrag = get_air_drag(velocity);


            // Covers rudders, struts, shafts and tabs; air drag and margin are added only into
            // totalRes.
            double appendageRes = rudderFrictionRes + strutFrictionRes + shaftRes + trimTabRes;

            double totalRes = bareHullRes + marginRes + rudderFrictionRes + strutFrictionRes + shaftRes + trimTabRes + airDrag;

            //Center of pressure, wetted keel length and draught at keel
            double lcp_ratio = 0.75 - 1 / (5.21 * Math.Pow(rnC, 2) / Math.Pow(lambda, 2) + 2.39);
            // The pressure-centre fraction rises as rnC falls relative to lambda; lcp is that
            // fraction of the mean wetted length.
            double lcp = lcp_ratio * lambda * bc;
            // Adds b tan(beta) / (2 pi tan(trim)) to the mean wetted length; draught is this
            // length times tan(trim).
            double wetKeelLength = lambda * bc + bc * Math.Tan(Math.PI / 180.0D * beta) / (2 * Math.PI * Math.Tan(Math.PI / 180.0D * trim));
            double draughtAtKeel = wetKeelLength * Math.Tan(Math.PI / 180.0D * trim);


            //Effective Power and Speed coefficient
            double pe = totalRes * velocity / 550;  //Effective Power (hp)
            // Effective power uses 550 ft·lb/s per horsepower and opc is in percent: 10,000
            // ft·lb/s is about 18.2 hp, and at opc 60 shaft power is about 30.3 hp.
            double ds = pe / (opc/100);    //Shaft power required


            resResult resultado = new resResult(hullFrictionRes, bareHullRes, rudderFrictionRes, strutFrictionRes, shaftRes, trimTabRes, tabLift, appendageRes, airDrag, marginRes, totalRes, trim, lcp, pitchLimit, lambda, wetKeelLength, draughtAtKeel, pe, ds, trimComment);

            return resultado;
        }

        //Get lift coefficient
        private double get_lift_coefficient(double clbeta)
        {
            // Newton iteration for cl in cl - 0.0065 * beta * cl^0.6 = clbeta, starting at 0.01;
            // 0.0039 in the derivative is 0.0065 * 0.6. It has no iteration cap and stops once a
            // step changes the value by at most 0.00001; a NaN iterate makes the comparison false,
            // so NaN is returned.
            double cl_before = 0;
            double cl_now = 0.01;
            double cl_result = 0;

            while (Math.Abs(cl_now - cl_before) > 0.00001)
            {
                cl_before = cl_now;
                double function = cl_before - 0.0065 * beta * Math.Pow(cl_before, 0.6) - clbeta;
                double derivateFunction = 1 - 0.0039 * beta * Math.Pow(cl_before, -0.4);
                cl_now = cl_before - function / derivateFunction;
                cl_result = cl_now;
            }
            return cl_result;
        }

        //Get lambda
        private double get_lambda(double trim, double cv, double cl0)
        {
            // Newton iteration for lambda in trim^1.1 * (0.012 sqrt(lambda) + 0.0055 lambda^2.5 /
            // cv^2) = cl0, starting at 0.1; the derivative coefficients 0.006 and 0.01375 are
            // 0.012 / 2 and 0.0055 * 2.5. Same stopping rule as the lift iteration, and a negative
            // iterate turns the powers to NaN and ends the loop.
            double lambda_before = 0;
            double lambda_now = 0.1;
            double lambda_result = 0;

            while (Math.Abs(lambda_now - lambda_before) > 0.00001)
            {
                lambda_before = lambda_now;
                double function = Math.Pow(trim, 1.1) * (0.0120 * Math.Pow(lambda_before, 0.5) + 0.0055 * Math.Pow(lambda_before, 2.5) / Math.Pow(cv, 2)) - cl0;
                double derivateFunction = Math.Pow(trim, 1.1) * (0.01375 * Math.Pow(lambda_before, 1.5) / Math.Pow(cv, 2) + 0.006 / Math.Sqrt(lambda_before));
                lambda_now = lambda_before - function / derivateFunction;
                lambda_result = lambda_now;
            }

            return lambda_result;
        }

        //Get MFactor by blount and fox
        private double get_MFactor(double velocity, double factor)
        {
            // Uses volume^0.33 as getResistance does, so both volume Froude numbers match.
            double rnV = velocity / Math.Sqrt(g * Math.Pow(volume, 0.33));
            double function = 0.98 + 2 * Math.Pow(lcg / bc, 1.45) * Math.Exp(-2 * (rnV - 0.85)) - 3 * (lcg / bc) * Math.Exp(-3 * (rnV - 0.85));
            // Blends toward 1: function 1.10 with factor 0.5 gives 1.05, and factor 0 always gives
            // 1.
            return factor*(function - 1) + 1;
        }

        //Get air drag
        private double get_air_drag(double velocity)
        {
            // Sea-level air density in slugs per cubic foot; drag uses boat speed only, with no
            // wind.
            double air_density = 0.0023769;
            double res = 0.5 * air_density * Math.Pow(velocity, 2) * crossArea * cd;
            return res;
        }

        //Get struts friction influence
        private double get_strut_friction_res(double velocity)
        {
            // Converted per call from the struts' own units flag; chord sets the Reynolds number.
            double strut_chord = 0;
            double strut_thickness = 0;
            double strut_area = 0;
            if (struts.units == "Metric")
            {
                strut_chord = struts.chord * 3.28084;
                strut_thickness = struts.thickness * 3.28084;
                strut_area = struts.area * 10.7639;
            }
            else
            {
                strut_chord = struts.chord;
                strut_thickness = struts.thickness;
                strut_area = struts.area;
            }

            // With no struts, nothing else is computed and 0 is returned.
            if (struts.num != 0)
            {

                double strut_reynolds = (strut_chord * velocity) / (viscosity);

                // The factor 2 below counts both sides of the area, and the bracket is a
                // thickness-to-chord form factor: t/c of 0.1 gives 1 + 0.2 + 0.006 = 1.206.
                double strut_Cf = 0.455 / (Math.Pow(Math.Log(strut_reynolds, 10), 2.58));
                double res = (density * 0.5 * strut_area * Math.Pow(velocity, 2) * 2 * strut_Cf * (1 + 2 * (strut_thickness / strut_chord) + 60 * Math.Pow(strut_thickness / strut_chord, 4)));
                return res * struts.num;
            }
            else
            {
                return 0;
            }

        }

        //Get Rudders friction influence
        private double get_rudder_friction_res(double velocity)
        {
            // Same method as the struts, with the rudders' own data and count.
            double rudder_chord = 0;
            double rudder_thickness = 0;
            double rudder_area = 0;
            if (rudders.units == "Metric")
            {
                rudder_chord = rudders.chord * 3.28084;
                rudder_thickness = rudders.thickness * 3.28084;
                rudder_area = rudders.area * 10.7639;
            }
            else
            {
                rudder_chord = rudders.chord;
                rudder_thickness = rudders.thickness;
                rudder_area = rudders.area;
            }

            if (rudders.num != 0)
            {

                double rudder_reynolds = (rudder_chord * velocity) / (viscosity);

                double Cf = 0.455 / (Math.Pow(Math.Log(rudder_reynolds, 10), 2.58));
                double res = (density * 0.5 * rudder_area * Math.Pow(velocity, 2) * 2 * Cf * (1 + 2 * (rudder_thickness / rudder_chord) + 60 * Math.Pow(rudder_thickness / rudder_chord, 4)));
                return res * rudders.num;
            }
            else
            {
                return 0;
            }

        }

        private double[] get_shaft_res_lift(double velocity)
        {
            double shaft_length = 0;
            double shaft_diameter = 0;
            if (shafts.units == "Metric")
            {
                shaft_length = shafts.length * 3.28084;
                shaft_diameter = shafts.diameter * 3.28084;
            }
            else
            {
                shaft_length = shafts.length;
                shaft_diameter = shafts.diameter;
            }

            if (shafts.num != 0)
            {
                // The Reynolds number is based on shaft length, not diameter.
                double shaft_reynolds = (shaft_length * velocity) / (viscosity);

                double Cf = 0.455 / (Math.Pow(Math.Log(shaft_reynolds, 10), 2.58));
                // Both values are multiplied by the shaft count; the first combines a sin^3
                // cross-flow term of the shaft angle with friction pi * Cf on length times
                // diameter, the second a sin^2 * cos term.
                double resTan = (density * 0.5 * shaft_length * shaft_diameter* Math.Pow(velocity, 2) * ( 1.1* Math.Pow(Math.Sin(Math.PI / 180.0D * epsilon), 3) +Math.PI*Cf));
                double resNormal = density * 0.5 * shaft_length * shaft_diameter * Math.Pow(velocity, 2) * (1.1 * Math.Pow(Math.Sin(Math.PI / 180.0D * epsilon), 2)* Math.Cos(Math.PI / 180.0D * epsilon));

                return new double[] { shafts.num * resTan, shafts.num * resNormal }; 
            }
            else
            {
                // Two zeros keep both indices valid for callers.
                return new double[] { 0, 0 };
            }
        }

        /// <summary>
        /// Returns six values: total drag, friction drag, trim-dependent drag, lift, lift times its
        /// lever arm, and a term from lift per tab and chord; all are zero without tabs. Callers
        /// read elements 0, 3 and 4.
        /// </summary>
        private double[] get_trimtabs_res_lift(double velocity, double trim)
        {
            double trim_tab_chord = 0;
            double trim_tab_span = 0;
            double trim_tab_deflection = 0;
            if (tabs.units == "Metric")
            {
                trim_tab_chord = tabs.chord * 3.28084;
                trim_tab_span = tabs.span * 3.28084;
            }
            else
            {
                trim_tab_chord = tabs.chord;
                trim_tab_span = tabs.span;
            }
            // Deflection is in degrees and is not converted.
            trim_tab_deflection = tabs.deflection;

            if (tabs.num != 0)
            {
                double trim_tab_reynolds = (trim_tab_chord * velocity) / viscosity;
                double Cf = 0.455 / (Math.Pow(Math.Log(trim_tab_reynolds, 10), 2.58));
                // Friction counts one side of span times chord, unlike the two-sided rudder and
                // strut formulas.
                double res0 = tabs.num * (0.5 * density * Cf * Math.Pow(velocity, 2) * (trim_tab_span * trim_tab_chord));
                double A = trim_tab_span / bc;
                // The tab lift force in lb, already multiplied by the tab count.
                double tabLift = tabs.num * (0.046 * trim_tab_chord * trim_tab_deflection * A * bc * 0.5 * density * Math.Pow(velocity, 2) * Math.Cos(Math.PI / 180.0D * beta));
                // Example: 200 lb lift at 4 degrees trim and 6 degrees deflection adds 0.0052 *
                // 200 * 10 = 10.4 lb.
                double trimTabTrimRes = 0.0052 * tabLift * (trim + trim_tab_deflection);
                // Lift times lever arm 0.6 * bc + chord * (1 - A); getResistance subtracts this
                // product, not a length, from disp * lcg.
                double trimTabLiftPoint = tabLift * (0.6 * bc + trim_tab_chord * (1 - A));
                // Uses lift per tab, so unlike the other values it does not scale with the tab
                // count.
                double weightTrimtabs = 0.139 * (tabLift / tabs.num) * trim_tab_chord;

                double totalDrag = res0 + trimTabTrimRes;

                double[] results = { totalDrag, res0, trimTabTrimRes, tabLift, trimTabLiftPoint, weightTrimtabs };
                return results;
            }
            else
            {
                return new double[] { 0, 0, 0, 0, 0, 0};
            }
        }
           
    }
}
