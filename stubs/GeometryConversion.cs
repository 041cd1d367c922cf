// Stand-in for the geometry conversions of Dynamo for Revit (Revit.GeometryConversion), which no registry serves.
// With performHostUnitConversion the model's feet become the geometry library's millimetres and back; only lines
// are known here, and they convert end point by end point.
using Autodesk.Revit.DB;
using Point = Autodesk.DesignScript.Geometry.Point;
using Vector = Autodesk.DesignScript.Geometry.Vector;

namespace Revit.GeometryConversion
{
    public static class GeometryPrimitiveConverter
    {
        private const double MillimetresPerFoot = 304.8;

        private static double Scale(bool performHostUnitConversion) => performHostUnitConversion ? MillimetresPerFoot : 1.0;

        public static Point ToPoint(XYZ xyz, bool performHostUnitConversion = true)
        {
            var s = Scale(performHostUnitConversion);
            return Point.ByCoordinates(xyz.X * s, xyz.Y * s, xyz.Z * s);
        }

        public static XYZ ToXyz(Point point, bool performHostUnitConversion = true)
        {
            var s = Scale(performHostUnitConversion);
            return new XYZ(point.X / s, point.Y / s, point.Z / s);
        }

        public static XYZ ToXyz(Vector vector, bool performHostUnitConversion = true)
        {
            var s = Scale(performHostUnitConversion);
            return new XYZ(vector.X / s, vector.Y / s, vector.Z / s);
        }

        public static Vector ToVector(XYZ xyz, bool performHostUnitConversion = true)
        {
            var s = Scale(performHostUnitConversion);
            return Vector.ByCoordinates(xyz.X * s, xyz.Y * s, xyz.Z * s);
        }
    }

    public static class RevitToProtoCurve
    {
        /// <summary>
        /// A Revit curve of any kind comes back as a straight line through its two end points.
        /// </summary>
        public static Autodesk.DesignScript.Geometry.Curve ToProtoType(Curve curve, bool performHostUnitConversion = true) =>
            Autodesk.DesignScript.Geometry.Line.ByStartPointEndPoint(
                GeometryPrimitiveConverter.ToPoint(curve.GetEndPoint(0), performHostUnitConversion),
                GeometryPrimitiveConverter.ToPoint(curve.GetEndPoint(1), performHostUnitConversion));
    }

    public static class ProtoToRevitCurve
    {
        /// <summary>
        /// Any curve becomes a straight line between its end points here, whereas Dynamo's
        /// converter keeps arcs and other curve kinds.
        /// </summary>
        public static Curve ToRevitType(Autodesk.DesignScript.Geometry.Curve curve, bool performHostUnitConversion = true) =>
            Line.CreateBound(
                GeometryPrimitiveConverter.ToXyz(curve.StartPoint, performHostUnitConversion),
                GeometryPrimitiveConverter.ToXyz(curve.EndPoint, performHostUnitConversion));
    }
}
