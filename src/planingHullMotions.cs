/*
 * Estimates planing-hull motions in waves. The constructor turns weight and speed into volume and
 * velocity and derives load and speed coefficients; heave, pitch and verticalAcceleration then
 * combine these with beam, lcg, deadrise and wave height without changing any state.
 */
using System;
using Rhino.Geometry;


namespace paraCraft2
{
    class planingHullMotions
    {
        //input parameters
        double maxBeam;
        double lcg;//longitudinal center of gravity, measured forward form the stern
        double density = 1025;//density of water
        double deadrise;
        double waveHeight;
        //calcualted quantities
        double loadCoefficient;
        double speedCoefficient;
        double velocity;// speed in m/s
        double volume;

        //Constructor
        public planingHullMotions(double maxChineBeam, double deadrise, double weight, 
             double longCG, double speed, double wave)
        {          
            // Dividing weight by the water density gives volume; with density 1025, a weight of
            // 2050 gives 2.
            volume = weight / density;
            maxBeam= maxChineBeam;
            lcg = longCG;
            // Converts knots to m/s, so 20 knots becomes about 10.29.
            velocity = speed * 0.514444;

            //calculated from the passed in values.
            loadCoefficient = volume / (9.81 * Math.Pow(maxBeam, 3));
            this.deadrise= deadrise;
            // A beam-based speed coefficient: 10.29 m/s on a 3 m beam gives 10.29/sqrt(29.43),
            // about 1.90.
            speedCoefficient = velocity/Math.Sqrt(9.81*maxBeam);
            waveHeight = wave;
        }

        public double heave()
        {
            double heaveValue = (maxBeam * 1.03 / (lcg / maxBeam / (waveHeight / maxBeam) - loadCoefficient));
            return heaveValue;
        }
        public double pitch()
        {
            double pitchValue = (66.9 - 5.1 * speedCoefficient) / (1.05 / loadCoefficient + Math.Pow(lcg, 2) / Math.Pow(maxBeam, 2) / (waveHeight / maxBeam));
            return pitchValue;
        }

        public double verticalAcceleration()
        {
            double vertAccelerationValue = 8.7 * speedCoefficient * (waveHeight / maxBeam) / (Math.Sqrt(deadrise) * lcg / maxBeam - waveHeight / maxBeam);
            return vertAccelerationValue;

        }
    }
}
