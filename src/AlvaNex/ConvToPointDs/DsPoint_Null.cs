/*
 * Stands for a missing point input. Every member is fixed: no context, no point, IsNull true and
 * IsValidPoint false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToPointDs
{
    public class DsPoint_Null : IDsPointGetter
    {
        public object OriginalContext { get => null; }
        public Autodesk.DesignScript.Geometry.Point Point { get => null; }
        public bool IsNull { get => true; }
        public bool IsValidPoint { get => false; }


        public DsPoint_Null()
        {
        }


    }
}
