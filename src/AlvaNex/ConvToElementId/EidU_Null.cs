/*
 * Stands for a missing id input. Every member is fixed: no context, no id, IsNull true and
 * IsValidElementId false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToElementId
{
    public class EidU_Null : IElementIdGetter
    {
        public object OriginalContext { get => null; }
        public ElementId Id { get => null; }
        public bool IsNull { get => true; }
        public bool IsValidElementId { get => false; }


        public EidU_Null()
        {
        }


    }
}
