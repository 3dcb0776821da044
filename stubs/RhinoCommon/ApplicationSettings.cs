// STAND-IN for RhinoCommon's curvature analysis settings (Rhino.ApplicationSettings). See README.
using System;
using System.Collections.Generic;
using System.Linq;
using Rhino.Geometry;

namespace Rhino.ApplicationSettings
{
    public struct CurvatureAnalysisSettingsState
    {
        public CurvatureAnalysisSettings.CurvatureStyle Style { get; set; }
        public Interval GaussRange { get; set; }
    }

    public static class CurvatureAnalysisSettings
    {
        public enum CurvatureStyle { Gaussian, Mean, MinRadius, MaxRadius }

        public static CurvatureAnalysisSettingsState GetDefaultState()
        {
            return new CurvatureAnalysisSettingsState { Style = CurvatureStyle.Gaussian, GaussRange = new Interval(-1, 1) };
        }

        /// <summary>
        /// Sets the state's Gaussian range from the curvature the meshes hold (welded together):
        /// the 5th to the 95th percentile of the vertices' discrete Gaussian curvature.
        /// </summary>
        public static bool CalculateCurvatureAutoRange(IEnumerable<Mesh> meshes, ref CurvatureAnalysisSettingsState settings)
        {
            if (meshes == null) return false;
            var welded = WeldedMesh.Of(meshes.Where(m => m != null).Select(m => Tuple.Create(m.Vertices, m.Triangles)).ToList());
            double[] k = welded.GaussianCurvature();
            if (k.Length == 0) return false;
            Array.Sort(k);
            double lo = k[(int)(0.05 * (k.Length - 1))], hi = k[(int)Math.Ceiling(0.95 * (k.Length - 1))];
            if (hi - lo < 1e-9) { lo -= 1e-6; hi += 1e-6; }
            settings.GaussRange = new Interval(lo, hi);
            return true;
        }
    }
}
