/*
 * Converts a Revit database curve to a DesignScript curve in the constructor, with host unit
 * conversion on. The Revit curve is kept as OriginalContext, and the flags are fixed as not null
 * and valid.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToCurveDs
{
    public class DsCrvU_DbCurve : IDsCurveGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Curve DsCurve { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidCurve { get => true; }


        public DsCrvU_DbCurve(Autodesk.Revit.DB.Curve dbCurve)
        {
            OriginalContext = dbCurve;
            DsCurve = BLGeometryConversion.BL_ToProtoType(dbCurve, performHostUnitConversion: true);
        }


    }
}
