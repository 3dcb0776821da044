using System;
using System.Linq;
using Rhino.Geometry;

namespace paraCraft2
{
    /// <summary>
    /// A little class to take a brep and split it to a target volume.
    /// </summary>
    public class sliceVolume
    {
        Brep brp;
        double targetVol;
        BoundingBox bbox;
        double height;
        double tol;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="b">the brep</param>
        /// <param name="portion">target portion of volume to slice, between 1 and 0</param>
        /// <param name="tol">Boolean tolerace for brep slicing</param>
        public sliceVolume(Brep b, double portion, double tol)
        {
            brp = b;
            bbox = b.GetBoundingBox(true);
            // The target is a share of the whole volume, so with portion 0.3 and volume 10 it is
            // 3.
            targetVol = b.GetVolume() * portion;
            this.tol = tol;
            height = bbox.Diagonal.Z;
        }

        /// <summary>
        /// Gets the difference between Target volume and the actual volume.
        /// </summary>
        /// <param name="t">Parameter from 0 to 1 along the bounding box</param>
        /// <returns>Target volume difference.</returns>
        public double getVolumeDifference(double t)
        {
            double volAbove = 0;
            // At t>=1 the full volume is counted, and at t<=0 nothing is added. This keeps the
            // function defined over the whole 0 to 1 range.
            if (t>=1)
            {
                volAbove = brp.GetVolume();
            }
            else if (t>0)
            {
                Brep slice = bbox.ToBrep();
                // Moves the box down by (1-t) of its height, so the box's bottom ends up at the
                // bottom of the original box plus t*height. Example: for height 2 and t 0.25 it
                // drops by 1.5, and only the top 0.5 stays over the solid.
                slice.Transform(Transform.Translation(new Vector3d(0,0,height*(t-1))));

                // The intersection can be empty, fail (null) or contain several pieces. Each valid
                // piece adds its volume, and invalid ones are left out of the sum.
                Brep[] sliceBreps = Brep.CreateBooleanIntersection(brp, slice, tol) ?? new Brep[0];
                foreach (Brep b in sliceBreps)
                    if (b.IsValid)
                        volAbove = volAbove + b.GetVolume();
            }
            // The result is negative when too little volume lies above and positive when too much
            // does. The sign flips at the level a root finder would look for.
            return(volAbove-targetVol);
        }

        /// <summary>
        /// Returns a horizontal plane at the parametric location on the bounding box
        /// </summary>
        /// <param name="t">Parameter from 0 to 1 along the bounding box</param>
        /// <returns>the horizontal plane at the parametric location on the bounding box</returns>
        public Plane planeAt(double t)
        {
            // The t here runs from the bottom (t=0) to the top (t=1) of the bounding box.
            Plane p1 = new Plane(bbox.PointAt(0.5, 0.5, t), Vector3d.ZAxis);

            return p1;
        }
    }
}
