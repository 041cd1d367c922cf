/*
 * Passes an existing DesignScript curve through unchanged. The same object serves as both
 * OriginalContext and DsCurve, with IsNull fixed false and IsValidCurve fixed true.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;

namespace MideVio.AlvaNex.ConvToCurveDs
{
    public class DsCrvU_DsCurve : IDsCurveGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Curve DsCurve { get; private set; }
        public bool IsNull { get => false; }
        public bool IsValidCurve { get => true; }


        public DsCrvU_DsCurve(Autodesk.DesignScript.Geometry.Curve dsCurve)
        {
            OriginalContext = dsCurve;
            DsCurve = dsCurve;
        }



    }
}
