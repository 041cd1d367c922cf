/*
 * Common shape of the wrappers that produce a DesignScript curve from some input, with flags
 * separating absent input from unusable input.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToCurveDs
{
    public interface IDsCurveGetter
    {
        object OriginalContext { get; }
        Autodesk.DesignScript.Geometry.Curve DsCurve { get; }
        bool IsNull { get; }
        bool IsValidCurve { get; }
        
    }
}
