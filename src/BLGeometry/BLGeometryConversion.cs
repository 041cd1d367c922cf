/*
 * Thin wrappers over the Revit.GeometryConversion converters that move curves, points and vectors
 * between Revit database geometry and DesignScript geometry. The curve methods pass their
 * unit-conversion flag through, with true as the default. Both point methods fix that flag to
 * true, and both vector methods fix it to false, so vectors keep their raw coordinates in either
 * direction.
 */
using Revit.GeometryConversion;
using Autodesk.Revit.DB;
using Autodesk.DesignScript.Geometry;
using System.Collections.Generic;

namespace MideVio.BLGeometry
{
    public class BLGeometryConversion
    {
        public static Autodesk.DesignScript.Geometry.Curve BL_ToProtoType(Autodesk.Revit.DB.Curve curve, bool performHostUnitConversion = true)
        {
            return (Revit.GeometryConversion.RevitToProtoCurve.ToProtoType(curve, performHostUnitConversion));
        }


        /// <summary>
        /// Returns a filled List rather than a lazy sequence, so every curve is converted at call
        /// time and kept in input order. An empty input yields an empty list.
        /// </summary>
        public static IEnumerable<Autodesk.DesignScript.Geometry.Curve> BL_ToProtoType(List<Autodesk.Revit.DB.Curve> curves, bool performHostUnitConversion = true)
        {
            List<Autodesk.DesignScript.Geometry.Curve> curveList = new List<Autodesk.DesignScript.Geometry.Curve>();
            foreach(var curve in curves)
                curveList.Add(BL_ToProtoType(curve, performHostUnitConversion));

            return (curveList);
        }


        public static Autodesk.Revit.DB.Curve BL_ToRevitType(Autodesk.DesignScript.Geometry.Curve curve, bool performHostUnitConversion = true)
        {
            return (Revit.GeometryConversion.ProtoToRevitCurve.ToRevitType(curve, performHostUnitConversion));
        }


        public static Autodesk.DesignScript.Geometry.Point BL_ToProtoPoint(XYZ point)
        {
            return (Revit.GeometryConversion.GeometryPrimitiveConverter.ToPoint(point, performHostUnitConversion: true));
        }

        public static XYZ BL_ToRevitXYZ(Autodesk.DesignScript.Geometry.Point point)
        {
            return(Revit.GeometryConversion.GeometryPrimitiveConverter.ToXyz(point, performHostUnitConversion: true));
        }

        public static XYZ BL_ToRevitXYZ(Autodesk.DesignScript.Geometry.Vector vector)
        {            
            // Unit conversion is off here and in BL_ToDsVector, so a vector and its XYZ carry the
            // same numbers both ways. Points convert with scaling, so the same coordinates may
            // come back different when passed as a point.
            return (Revit.GeometryConversion.GeometryPrimitiveConverter.ToXyz(vector, performHostUnitConversion: false));
        }

        public static Autodesk.DesignScript.Geometry.Vector BL_ToDsVector(XYZ xyz)
        {
            return (Revit.GeometryConversion.GeometryPrimitiveConverter.ToVector(xyz, performHostUnitConversion: false));
        }
    }
}
