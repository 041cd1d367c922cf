/*
 * Converts a DesignScript curve to a Revit database curve once, in the constructor, with host unit
 * conversion on. The input is kept as OriginalContext, and the flags stay fixed as not null and
 * valid whatever the conversion returns.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToCurveDb
{
    public class DbCrvU_DsCurve : IDbCurveGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.Revit.DB.Curve DbCurve { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidCurve { get => true; }


        public DbCrvU_DsCurve(Autodesk.DesignScript.Geometry.Curve dsCurve)
        {
            OriginalContext = dsCurve;
            DbCurve = BLGeometryConversion.BL_ToRevitType(dsCurve, performHostUnitConversion: true);
        }


    }
}
