/*
 * Holds one Savitsky resistance result as plain public fields, which the constructor sets
 * unchanged; resistanceData later reads every field and converts it to the boat's units.
 */
namespace paraCraft2
{
    /// <summary>
    /// One Savitsky result in its internal units: forces in lb, lengths in ft, powers in hp,
    /// angles in degrees.
    /// </summary>
    public class resResult
    {
        public double hull_friction_res;
        public double bare_hull_res;
        /// <summary>
        /// Rudder, strut and shaft friction are forces, so resistanceData multiplies each by
        /// 4.44822 for Metric display.
        /// </summary>
        public double rudders_fr_res;
        public double struts_fr_res;
        public double shafts_fr_res;
        public double trim_tabs_res;
        public double trim_tabs_lift;
        public double appendage_res;
        public double air_drag;
        public double margin_res;
        public double total_res;
        /// <summary>
        /// Trim and cr_trim are angles and lambda_ratio has no unit, so resistanceData copies them
        /// as they are; lcp, wet_keel_length and draught_at_keel are scaled by 0.3048 for Metric.
        /// </summary>
        public double trim;
        public double lcp;
        public double cr_trim; // porpoising limit trim, 0 when not computed
        public double lambda_ratio;
        public double wet_keel_length;
        public double draught_at_keel;
        /// <summary>
        /// resistanceData adds its drive loss percentage to shaft_power only: 100 hp with 5 percent
        /// loss shows a power of 105 in imperial units.
        /// </summary>
        public double effective_power;
        public double shaft_power;
        public string comments;

        /// <summary>
        /// Arguments are taken in field order with no checks.
        /// </summary>
        public resResult(double hull_friction_res, double bare_hull_res, double rudders_fr_res, double struts_fr_res, double shafts_fr_res,
            double trim_tabs_res, double trim_tabs_lift, double appendage_res, double air_drag, double margin_res, double total_res,
            double trim, double lcp, double cr_trim, double lambda_ratio, double wet_keel_length, double draught_at_keel,
            double effective_power, double shaft_power, string comments)
        {
            this.hull_friction_res = hull_friction_res;
            this.bare_hull_res = bare_hull_res;
            this.rudders_fr_res = rudders_fr_res;
            this.struts_fr_res = struts_fr_res;
            this.shafts_fr_res = shafts_fr_res;
            this.trim_tabs_res = trim_tabs_res;
            this.trim_tabs_lift = trim_tabs_lift;
            this.appendage_res = appendage_res;
            this.air_drag = air_drag;
            this.margin_res = margin_res;
            this.total_res = total_res;
            this.trim = trim;
            this.lcp = lcp;
            this.cr_trim = cr_trim;
            this.lambda_ratio = lambda_ratio;
            this.wet_keel_length = wet_keel_length;
            this.draught_at_keel = draught_at_keel;
            this.effective_power = effective_power;
            this.shaft_power = shaft_power;
            this.comments = comments;
        }
    }
}
