using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToElementId
{
    /// <summary>
    /// Common shape of the wrappers that extract a Revit ElementId from varied inputs, with flags
    /// for absent versus unusable input.
    /// </summary>
    public interface IElementIdGetter
    {
        object OriginalContext { get; }
        ElementId Id { get; }
        bool IsNull { get; }
        bool IsValidElementId { get; }
        
    }
}
