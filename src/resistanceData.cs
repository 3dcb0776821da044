namespace paraCraft2
{
    /// <summary>
    /// One speed's resistance for display, in the boat's units: forces in N, lengths in m and
    /// powers in kW for "Metric", else lb, ft and hp. Speed is in knots, angles in degrees.
    /// </summary>
    public class resistanceData
    {
        public string units;
        public double speed;
        public double rnL;
        public double rnV;
        public double rnC;
        public double hull_friction_res;
        public double bare_hull_res;
        public double rudders_fr_res;
        public double struts_fr_res;
        public double shafts_fr_res;
        public double trim_tabs_res;
        public double trim_tabs_lift;
        public double appendage_res;
        public double air_drag;
        public double margin_res;
        public double total_res;
        public double trim;
        public double lcp;
        public double cr_trim;
        public double lambda_ratio;
        public double wet_keel_length;
        public double draught_at_keel;
        public double effective_power;
        public double shaft_power;
        public double drive_loss; // percentage
        public double power; // shaft power with the drive loss added
        public string comments;

        public resistanceData(resResult res, string units, double speed, double rnL, double rnV, double rnC, double drive_loss)
        {
            bool metric = units == "Metric";
            double force = metric ? 4.44822 : 1; // lb to N
            double length = metric ? 0.3048 : 1; // ft to m
            double pow = metric ? 0.745700 : 1; // hp to kW

            this.units = units;
            this.speed = speed;
            this.rnL = rnL;
            this.rnV = rnV;
            this.rnC = rnC;
            hull_friction_res = res.hull_friction_res * force;
            bare_hull_res = res.bare_hull_res * force;
            rudders_fr_res = res.rudders_fr_res * force;
            struts_fr_res = res.struts_fr_res * force;
            shafts_fr_res = res.shafts_fr_res * force;
            trim_tabs_res = res.trim_tabs_res * force;
            trim_tabs_lift = res.trim_tabs_lift * force;
            appendage_res = res.appendage_res * force;
            air_drag = res.air_drag * force;
            margin_res = res.margin_res * force;
            total_res = res.total_res * force;
            trim = res.trim;
            lcp = res.lcp * length;
            cr_trim = res.cr_trim;
            lambda_ratio = res.lambda_ratio;
            wet_keel_length = res.wet_keel_length * length;
            draught_at_keel = res.draught_at_keel * length;
            effective_power = res.effective_power * pow;
            shaft_power = res.shaft_power * pow;
            this.drive_loss = drive_loss;
            power = shaft_power * (1 + drive_loss / 100);
            comments = res.comments;
        }
    }
}
