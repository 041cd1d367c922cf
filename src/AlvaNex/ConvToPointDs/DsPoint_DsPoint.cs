/*
 * Passes an existing DesignScript point through unchanged. The same object serves as both
 * OriginalContext and Point, with IsNull fixed false and IsValidPoint fixed true.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToPointDs
{
    public class DsPoint_DsPoint : IDsPointGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Point Point { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidPoint { get => true; }


        public DsPoint_DsPoint(Autodesk.DesignScript.Geometry.Point dsPoint)
        {
            OriginalContext = dsPoint;
            Point = dsPoint;
        }



    }
}
