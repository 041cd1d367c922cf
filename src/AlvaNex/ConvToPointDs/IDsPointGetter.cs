/*
 * Common shape of the wrappers that produce a DesignScript point, with IsNull for absent input and
 * IsValidPoint for a usable result.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToPointDs
{
    public interface IDsPointGetter
    {
        object OriginalContext { get; }
        Autodesk.DesignScript.Geometry.Point Point { get; }
        bool IsNull { get; }
        bool IsValidPoint { get; }
        
    }
}
