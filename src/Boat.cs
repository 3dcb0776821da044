namespace paraCraft2
{
    /// <summary>
    /// The boat that Savitsky reads: hull data from the modeller and hydrostatics, the rest from
    /// the user. Lengths, areas and weights are in the boat's units (m, m², kg for "Metric", else
    /// ft, ft², lb); angles are in degrees. Centres are measured forward of the transom and up
    /// from the baseline.
    /// </summary>
    public class Boat
    {
        public string units = "Metric";
        public double lwl;
        public double bc;
        public double beta;
        public double disp;
        public double lcg;
        public double vcg;
        public double thrust_angle;
        public double lce;
        public double vce;
        public double cross_area;
        public double vcp;
        public double drive_loss; // percentage
        public Rudder rudders = new Rudder();
        public Shaft shafts = new Shaft();
        public Strut struts = new Strut();
        public Trimtab trim_tabs = new Trimtab();
    }

    // Each appendage holder describes num equal items; num 0 means none.
    public class Rudder
    {
        public string units = "Metric";
        public int num;
        public double chord;
        public double thickness;
        public double area;
    }

    public class Shaft
    {
        public string units = "Metric";
        public int num;
        public double length;
        public double diameter;
    }

    public class Strut
    {
        public string units = "Metric";
        public int num;
        public double chord;
        public double thickness;
        public double area;
    }

    public class Trimtab
    {
        public string units = "Metric";
        public int num;
        public double chord;
        public double span;
        public double deflection;
    }
}
