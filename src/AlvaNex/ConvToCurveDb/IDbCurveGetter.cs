/*
 * Common shape of the wrappers that turn an input into a Revit database curve, with flags that
 * separate absent input from unusable input.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToCurveDb
{
    public interface IDbCurveGetter
    {
        object OriginalContext { get; }
        Curve DbCurve { get; }
        bool IsNull { get; }
        bool IsValidCurve { get; }
        
    }
}
