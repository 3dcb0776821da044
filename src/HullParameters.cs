/*
 * Holds a hull's dimensions, form settings, feature switches and min/max bounds as public mutable
 * fields with no methods, so any code holding an instance reads and writes them directly.
 * Measures, form values and feature flags start at zero or false until set, while the bound fields
 * and the units string carry preset defaults.
 */
namespace paraCraft2
{
    /// <summary>
    /// Nothing in this class checks that a value lies inside its min/max pair, so a setting can sit
    /// outside its bounds unless the code that assigns it clamps it.
    /// </summary>
    public class hullParameters
    {
        // Measures
        public double loa = 0;
        public double forefootx = 0;
        public double bmax = 0;
        public double bmax_pos = 0;
        public double lc = 0;
        public double hc = 0;
        public double hk = 0;
        public double ht = 0;
        public double bt = 0;
        public double ar = 0;
        public double ak = 0;

        // hull form
        public double beta = 0; // deadrise
        public double bx = 0;
        public double bxpos = 0;

        public double bc = 0;
        public double chine_flat = 0;
        public double chine_angle = 0;
        public double bowFullness = 0;
        public double chineFullness = 0;
        public double sideChineHeight = 0;
        public double sideChineWidth = 0;
        public double sideCurvature_y = 0;
        public double sideCurvature_z = 0;
        public double stepPos = 0;
        public double stepAngle = 0;
        public double stepDepth = 0;
        public double tunnelDiameter = 0;
        public double tunnelLongPos = 0;
        /// <summary>
        /// The field name is spelled tunnerlVerticalPos, and any code reading or writing it has to
        /// use that exact spelling.
        /// </summary>
        public double tunnerlVerticalPos = 0;
        public double shaftAngle = 0;
        public double discDiameter = 0;
        public double discLongPos = 0;
        public double discDistFromCl = 0;
        public double shaftDiameter = 0;
        public double hubZ = 0;
        public double discThickness = 0;
        public double rudderBladeChord = 0;
        public double rudderBladeSpan = 0;
        public double rudderBalance = 0;
        public double rudderRake = 0;
        public double rudderRadius = 0;
        public double rudderDistFromTransom = 0;
        public double rudderDistFromCL = 0;
        public double rudderThickness = 0;
        public double rudderShaftLength = 0;
        public double rudderShaftDiameter = 0;

        // Hull Feature Bools
        public bool stemIsStraight = false;
        public bool sideIsCurved = false;
        public bool sideHasChine = false;
        public bool sideHasStep = false;

        // Extras
        public bool hasBowThruster = false;
        public bool hasPropellers = false;
        public bool hasRudders = false;
        public bool chinever2 = false;
        public bool forefoot2 = false;

        // Setup Ranges for form
        public double minForefoot = 0.6;
        public double maxForefoot = 1.0;
        public double minRocker = -5d;
        public double maxRocker = 5d;
        public double minStemAngle = 35;
        public double maxStemAngle = 90;
        public double minLc = .8;
        public double maxLc = 1;
        public double minHc = .3;
        public double maxHc = .9;
        public double minBc = .8;
        public double maxBc = 1;
        /// <summary>
        /// This is a narrow band: 0.05 - 0.04 leaves only 0.01 of travel.
        /// </summary>
        public double minChineFlat = 0.04;
        public double maxChineFlat = 0.05;
        public double minChineAngle = -5;
        public double maxChineAngle = 5;
        public double minChineFullness = .5;
        public double maxChineFullness = .9;

        public double minXLocation = .3;
        public double maxXLocation = .6;
        /// <summary>
        /// These use the same 10 to 35 span as the beta bounds that follow.
        /// </summary>
        public double minBx = 10;
        public double maxBx = 35;
        public double minBeta = 10;
        public double maxBeta = 35;
        public double minBt = .8;
        public double maxBt = 1;
        public double minMaxBeamPos = .5;
        public double maxMaxBeamPos = .85;
        public double minHt = .5;
        public double maxHt = 1;
        public double minBowFullness = .5;
        public double maxBowFullness = .8;

        public double minSideCurvatureY = 0.0;
        public double maxSideCurvatureY = 0.05;
        public double minSideCurvatureZ = -0.2;
        public double maxSideCurvatureZ = 0.2;
        public double minSideChineDepth = 0.0;
        /// <summary>
        /// The max name has a capital H (maxSideCHineDepth) that its min partner lacks. This bound
        /// and the thruster bounds span 0 to 100, a far wider scale than the fractional bounds
        /// above.
        /// </summary>
        public double maxSideCHineDepth = 100;
        public double minThrusterLongPos = 0.0;
        public double maxThrusterLongPos = 100;
        public double minThrusterVertPos = 0.0;
        public double maxThrusterVertPos = 100;

        /// <summary>
        /// Defaults to "Metric". Nothing in this class converts values between unit systems.
        /// </summary>
        public string units = "Metric";
    }
}
