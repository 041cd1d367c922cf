/*
 * Resolves an element id in the given Revit document and converts the curve it finds to
 * DesignScript, with host unit conversion on. A CurveElement contributes its GeometryCurve, and an
 * object that is already a Revit Curve is converted directly. When the lookup returns null, or the
 * element is neither kind, IsValidCurve becomes false and DsCurve stays null; IsNull stays false.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using MideVio.AlvaNex.Common;
using MideVio.BLGeometry;

namespace MideVio.AlvaNex.ConvToCurveDs
{
    public class DsCrvU_ElementId : IDsCurveGetter
    {
        public object OriginalContext { get; private set; }
        public Autodesk.DesignScript.Geometry.Curve DsCurve { get; private set; }
        public bool IsNull { get; private set; }
        public bool IsValidCurve { get; private set; }


        public DsCrvU_ElementId(ElementId elementId, Document document)
        {
            OriginalContext = elementId;
            IsNull = false;
            // Flags start as success, and only the failure branches below clear IsValidCurve.
            IsValidCurve = true;

            object element = document.GetElement(elementId);
            if (element != null)
            {
                //case curve element
                if (element is CurveElement)
                    DsCurve = BLGeometryConversion.BL_ToProtoType(((CurveElement)element).GeometryCurve, performHostUnitConversion: true);
                //case of curve
                else
                if (element is Curve)
                    DsCurve = BLGeometryConversion.BL_ToProtoType((Curve)element, performHostUnitConversion: true);
                else
                {
                    IsValidCurve = false;
                }


            }
            else
            {
                IsValidCurve = false;
            }
        }



    }
}
