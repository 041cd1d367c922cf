/*
 * Wraps a value that is already an ElementId. The same object becomes both OriginalContext and Id,
 * and the flags are set as not null and valid without checking the id's value.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToElementId
{
    public class EidU_ElementId : IElementIdGetter
    {
        public object OriginalContext { get; private set; }
        public ElementId Id { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElementId { get; private set; }


        public EidU_ElementId(Autodesk.Revit.DB.ElementId elementId)
        {
            OriginalContext = elementId;
            Id = elementId;
            IsNull = false;
            IsValidElementId = true;
        }



    }
}
