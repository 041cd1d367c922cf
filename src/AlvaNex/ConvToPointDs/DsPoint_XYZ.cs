/*
 * Converts a Revit XYZ to a DesignScript point with host unit conversion on. The XYZ is kept as
 * OriginalContext, and the flags are fixed as not null and valid.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToPointDs
{
    public class DsPoint_XYZ : IDsPointGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Point Point { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidPoint { get => true; }

        public DsPoint_XYZ(XYZ point)
        {
            OriginalContext = point;
            Point = BLGeometryConversion.BL_ToProtoPoint(point);
        }



    }
}
