/*
 * Common shape of wrappers that yield a Revit XYZ, with flags separating absent input from
 * unusable input.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToXYZ
{
    public interface IDbXYZGetter
    {
        object OriginalContext { get; }
        XYZ XYZ { get; }
        bool IsNull { get; }
        bool IsValidXYZ { get; }
        
    }
}
