/*
 * Common shape of the wrappers that produce a DesignScript vector, with IsNull for absent input
 * and IsValidVector for a usable result.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToVectorDs
{
    public interface IDsVectorGetter
    {
        object OriginalContext { get; }
        Autodesk.DesignScript.Geometry.Vector Vector { get; }
        bool IsNull { get; }
        bool IsValidVector { get; }
        
    }
}
