/*
 * Marks an input that was present but could not become a point. The input is kept as
 * OriginalContext, while Point is null, IsNull is false and IsValidPoint is false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToPointDs
{
    public class DsPoint_Invalid : IDsPointGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Point Point { get => null; }
        public bool IsNull { get => false; }
        public bool IsValidPoint { get => false; }


        public DsPoint_Invalid(object context)
        {
            OriginalContext = context;
        }



    }
}
