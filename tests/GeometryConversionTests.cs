/*
 * Runs each BLGeometryConversion method once and checks its numbers: curves and points change
 * between feet and millimetres, vectors keep their numbers, and a curve stays in feet when host
 * unit conversion is turned off.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MideVio.BLGeometry;
using Xunit;
using static MideVio.Tests.ConvertingDataFactoryTests;
using DsLine = Autodesk.DesignScript.Geometry.Line;
using DsPoint = Autodesk.DesignScript.Geometry.Point;
using DsVector = Autodesk.DesignScript.Geometry.Vector;

namespace MideVio.Tests
{
    public class GeometryConversionTests
    {
        [Fact]
        public void Points_and_curves_change_units_and_vectors_keep_their_numbers()
        {
            var lines = new List<Curve> { Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 0, 0)), Line.CreateBound(new XYZ(0, 0, 0), new XYZ(0, 2, 0)) };
            var protoLines = BLGeometryConversion.BL_ToProtoType(lines).ToList();
            // With conversion off, the end (0, 2, 0) ft keeps Y = 2 instead of becoming 609.6.
            var protoLine = BLGeometryConversion.BL_ToProtoType(lines[1], performHostUnitConversion: false);
            // 914.4 mm along Z is 3 ft, the length the check below expects.
            var revitLine = BLGeometryConversion.BL_ToRevitType(DsLine.ByStartPointEndPoint(DsPoint.ByCoordinates(0, 0, 0), DsPoint.ByCoordinates(0, 0, 914.4)));
            var point = BLGeometryConversion.BL_ToProtoPoint(new XYZ(1, 2, 3));
            var xyzOfPoint = BLGeometryConversion.BL_ToRevitXYZ(DsPoint.ByCoordinates(304.8, 609.6, 914.4));
            var xyzOfVector = BLGeometryConversion.BL_ToRevitXYZ(DsVector.ByCoordinates(1, 2, 3));
            var vector = BLGeometryConversion.BL_ToDsVector(new XYZ(1, 2, 3));

            // Each converted end is its foot coordinate times 304.8, so (1,0,0) gives X = 304.8
            // and (0,2,0) gives Y = 609.6.
            Assert.Equal(new[] { 304.8, 0 }, protoLines.Select(x => x.EndPoint.X));
            Assert.Equal(new[] { 0, 609.6 }, protoLines.Select(x => x.EndPoint.Y));
            Assert.Equal(2, protoLine.EndPoint.Y);
            Assert.Equal(3, revitLine.Length, 9);
            AssertXyz(304.8, 609.6, 914.4, point.X, point.Y, point.Z);
            AssertXyz(1, 2, 3, xyzOfPoint.X, xyzOfPoint.Y, xyzOfPoint.Z);
            AssertXyz(1, 2, 3, xyzOfVector.X, xyzOfVector.Y, xyzOfVector.Z);
            AssertXyz(1, 2, 3, vector.X, vector.Y, vector.Z);
        }
    }
}
