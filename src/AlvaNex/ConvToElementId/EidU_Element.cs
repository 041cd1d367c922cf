/*
 * Takes the id straight from a Revit element and keeps the element as OriginalContext. Both flags
 * are set to success; a null element throws at the Id access.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToElementId
{
    public class EidU_Element : IElementIdGetter
    {
        public object OriginalContext { get; private set; }
        public ElementId Id { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidElementId { get; private set; }


        public EidU_Element(Autodesk.Revit.DB.Element element)
        {
            OriginalContext = element;
            Id = element.Id;    
            IsNull = false;
            IsValidElementId = true;
        }



    }
}
