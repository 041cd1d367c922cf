/*
 * Generic form of the getter pattern. TElement is the type of the element produced, and
 * IsValidElement marks a usable result.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace MideVio.AlvaNex.ConvToElement
{
    public interface IRevitElementGetter<TElement>
    {
        object OriginalContext { get; }
        TElement Element { get; }
        bool IsNull { get; }
        bool IsValidElement { get; }
        
    }
}
