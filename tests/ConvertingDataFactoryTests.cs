/*
 * Pins down, through xUnit facts, how ConvertingDataFactory turns model curves, element ids, plain
 * integers, points, vectors and objects with an Id property into geometry-library or model values,
 * and which exception and message each bad input raises. The tests share a document holding one
 * curve element and one plain element. Because xUnit creates a new instance of the class for each
 * fact, the document and its ids are built again for every test. Most expected numbers come from
 * the foot line (0,0,0)–(1,2,3) and its millimetre image, checked through the two helper asserts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using MideVio.AlvaNex;
using Xunit;
using DsLine = Autodesk.DesignScript.Geometry.Line;
using DsPoint = Autodesk.DesignScript.Geometry.Point;
using DsVector = Autodesk.DesignScript.Geometry.Vector;

namespace MideVio.Tests
{
    public class ConvertingDataFactoryTests
    {
        private readonly Document document = new Document();
        // 1 ft, 2 ft, 3 ft from the origin: 304.8, 609.6, 914.4 mm in the geometry library.
        private readonly Line line = Line.CreateBound(new XYZ(0, 0, 0), new XYZ(1, 2, 3));
        /// <summary>
        /// With the ids AddElement hands out, curveId is 1 and plainId is 2. The id 999 is never
        /// added, so the tests use it for an id that finds nothing.
        /// </summary>
        private readonly ElementId curveId;
        private readonly ElementId plainId;

        public ConvertingDataFactoryTests()
        {
            curveId = document.AddElement(new CurveElement(line));
            plainId = document.AddElement(new Element());
        }

        /// <summary>
        /// Both sides of each coordinate are rounded to 9 decimal places before comparing, since
        /// values reached by multiplying or dividing by 304.8 can differ from the written literal
        /// in the last bits. GeometryConversionTests imports this method through using static,
        /// which is why it is internal and not private.
        /// </summary>
        internal static void AssertXyz(double x, double y, double z, double actualX, double actualY, double actualZ)
        {
            Assert.Equal(x, actualX, 9);
            Assert.Equal(y, actualY, 9);
            Assert.Equal(z, actualZ, 9);
        }

        /// <summary>
        /// This is the test line after conversion to millimetres: each end coordinate is multiplied
        /// by 304.8, so 3 ft becomes 914.4 mm.
        /// </summary>
        private static void AssertMillimetreLine(Autodesk.DesignScript.Geometry.Curve curve)
        {
            AssertXyz(0, 0, 0, curve.StartPoint.X, curve.StartPoint.Y, curve.StartPoint.Z);
            AssertXyz(304.8, 609.6, 914.4, curve.EndPoint.X, curve.EndPoint.Y, curve.EndPoint.Z);
        }

        /// <summary>
        /// This is the same line in feet, used to check results converted from millimetres.
        /// </summary>
        private static void AssertFootLine(Curve curve)
        {
            AssertXyz(0, 0, 0, curve.GetEndPoint(0).X, curve.GetEndPoint(0).Y, curve.GetEndPoint(0).Z);
            AssertXyz(1, 2, 3, curve.GetEndPoint(1).X, curve.GetEndPoint(1).Y, curve.GetEndPoint(1).Z);
        }

        /// <summary>
        /// A Curve, an ElementId and a plain int must all land on the same millimetre line. A
        /// geometry curve must come back as the very instance passed in, not a converted copy.
        /// </summary>
        [Fact]
        public void Ds_curve_from_a_model_curve_an_element_id_or_an_int_id_is_converted_to_millimetres()
        {
            AssertMillimetreLine(ConvertingDataFactory.TryGetOrSetDsCurve(line, document).DsCurve);
            AssertMillimetreLine(ConvertingDataFactory.TryGetOrSetDsCurve(curveId, document).DsCurve);
            AssertMillimetreLine(ConvertingDataFactory.TryGetOrSetDsCurve(curveId.IntegerValue, document).DsCurve);
            var dsLine = DsLine.ByStartPointEndPoint(DsPoint.ByCoordinates(0, 0, 0), DsPoint.ByCoordinates(1, 1, 1));
            Assert.Same(dsLine, ConvertingDataFactory.TryGetOrSetDsCurve(dsLine, document).DsCurve);
        }

        [Fact]
        public void Ds_curve_lists_convert_every_item_in_order()
        {
            var loop = new CurveLoop();
            loop.Append(line);

            var lists = new[]
            {
                ConvertingDataFactory.TryGetOrSetDsCurves(new List<object> { curveId, line }, document),
                ConvertingDataFactory.TryGetOrSetDsCurves(new List<ElementId> { curveId, curveId }, document),
                ConvertingDataFactory.TryGetOrSetDsCurves(loop, document),
                ConvertingDataFactory.ConvertToDsCurves(new List<Curve> { line }),
            };

            // The mixed list of an id and a curve gives 2. A repeated id is converted twice rather
            // than merged. The one-curve loop and the one-curve list each give 1. Every item of
            // every result is then checked against the millimetre line.
            Assert.Equal(new[] { 2, 2, 1, 1 }, lists.Select(x => x.Count));
            foreach (var curve in lists.SelectMany(x => x))
                AssertMillimetreLine(curve);
        }

        [Fact]
        public void Curve_conversions_reject_null_and_ids_that_find_no_curve_element()
        {
            // Null must raise ArgumentException. An id that finds a non-curve element, or no
            // element, must raise a plain Exception. Assert.Throws matches the exact type, so a
            // subclass of Exception would fail these checks.
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetOrSetDsCurve(null, document));
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetOrSetDbCurve(null, document));
            // plainId finds an Element that is not a CurveElement, and 999 finds nothing. Both
            // paths give the same message, in their int form and their ElementId form alike.
            Assert.Equal("Element is not a curve", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDsCurve(plainId, document)).Message);
            Assert.Equal("Element is not a curve", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDbCurve(plainId.IntegerValue, document)).Message);
            Assert.Equal("Element is not a curve", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDsCurve(999, document)).Message);
            Assert.Equal("Element is not a curve", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDbCurve(new ElementId(999), document)).Message);
            // One bad id anywhere in a list fails the whole call; the item is not skipped.
            Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDsCurves(new List<ElementId> { curveId, plainId }, document));
        }

        [Fact]
        public void Db_curve_from_a_ds_curve_is_converted_to_feet_and_ids_resolve_to_the_element_curve()
        {
            var dsLine = DsLine.ByStartPointEndPoint(DsPoint.ByCoordinates(0, 0, 0), DsPoint.ByCoordinates(304.8, 609.6, 914.4));

            // The geometry line ends at (304.8, 609.6, 914.4) mm, which divided by 304.8 is the
            // foot line (1, 2, 3).
            AssertFootLine(ConvertingDataFactory.TryGetOrSetDbCurve(dsLine, document).DbCurve);
            Assert.Same(line, ConvertingDataFactory.TryGetOrSetDbCurve(line, document).DbCurve);
            // Ids resolve to the element's own GeometryCurve instance, so Assert.Same holds with
            // no conversion involved.
            Assert.Same(line, ConvertingDataFactory.TryGetOrSetDbCurve(curveId, document).DbCurve);
            Assert.Same(line, ConvertingDataFactory.TryGetOrSetDbCurve(curveId.IntegerValue, document).DbCurve);

            // In the mixed list the geometry line is converted to feet and the id resolves to the
            // stored line, with the input order kept.
            var curves = ConvertingDataFactory.TryGetOrSetDBCurves(new List<object> { dsLine, curveId }, document);
            Assert.Equal(2, curves.Count);
            AssertFootLine(curves[0]);
            Assert.Same(line, curves[1]);
        }

        [Fact]
        public void Db_xyz_converts_points_to_feet_keeps_vector_numbers_and_takes_an_xyz_as_is()
        {
            var fromPoint = ConvertingDataFactory.TryGetOrSetDbXYZ(DsPoint.ByCoordinates(304.8, 609.6, 914.4)).XYZ;
            var fromVector = ConvertingDataFactory.TryGetOrSetDbXYZ(DsVector.ByCoordinates(1, 2, 3)).XYZ;
            var xyz = new XYZ(4, 5, 6);

            AssertXyz(1, 2, 3, fromPoint.X, fromPoint.Y, fromPoint.Z);
            // Unlike a point, a vector passes through unscaled: (1, 2, 3) stays (1, 2, 3). An XYZ
            // is returned as the same instance.
            AssertXyz(1, 2, 3, fromVector.X, fromVector.Y, fromVector.Z);
            Assert.Same(xyz, ConvertingDataFactory.TryGetOrSetDbXYZ(xyz).XYZ);
        }

        [Fact]
        public void Ds_vector_keeps_the_numbers_of_a_point_a_vector_or_an_xyz()
        {
            var vector = DsVector.ByCoordinates(1, 2, 3);
            // A point turned into a vector keeps its numbers, and so does an XYZ, which is not
            // scaled to millimetres here.
            var fromPoint = ConvertingDataFactory.TryGetOrSetDsVector(DsPoint.ByCoordinates(1, 2, 3)).Vector;
            var fromXyz = ConvertingDataFactory.TryGetOrSetDsVector(new XYZ(1, 2, 3)).Vector;

            Assert.Same(vector, ConvertingDataFactory.TryGetOrSetDsVector(vector).Vector);
            AssertXyz(1, 2, 3, fromPoint.X, fromPoint.Y, fromPoint.Z);
            AssertXyz(1, 2, 3, fromXyz.X, fromXyz.Y, fromXyz.Z);
        }

        [Fact]
        public void Ds_point_keeps_vector_numbers_and_converts_an_xyz_to_millimetres()
        {
            var point = DsPoint.ByCoordinates(1, 2, 3);
            var fromVector = ConvertingDataFactory.TryGetOrSetDsPoint(DsVector.ByCoordinates(1, 2, 3)).Point;
            var fromXyz = ConvertingDataFactory.TryGetOrSetDsPoint(new XYZ(1, 2, 3)).Point;

            Assert.Same(point, ConvertingDataFactory.TryGetOrSetDsPoint(point).Point);
            AssertXyz(1, 2, 3, fromVector.X, fromVector.Y, fromVector.Z);
            // Only the XYZ gains the foot-to-millimetre factor, so (1, 2, 3) ft becomes (304.8,
            // 609.6, 914.4). A vector's numbers are kept as they are.
            AssertXyz(304.8, 609.6, 914.4, fromXyz.X, fromXyz.Y, fromXyz.Z);
        }

        [Fact]
        public void Xyz_vector_and_point_conversions_reject_null_and_other_types()
        {
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetOrSetDbXYZ(null));
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetOrSetDsVector(null));
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetOrSetDsPoint(null));
            // A string, a model line and a boxed int are each refused with a plain Exception.
            Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDbXYZ("1,2,3"));
            Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDsVector(line));
            Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetOrSetDsPoint(42));
        }

        [Fact]
        public void Element_id_from_an_element_an_id_a_signed_integer_or_an_id_property()
        {
            var element = document.GetElement(plainId);

            // An element gives an ElementId equal to its own. An ElementId is handed back as the
            // same instance.
            Assert.Equal(plainId, ConvertingDataFactory.TryGetElementId(element).Id);
            Assert.Same(plainId, ConvertingDataFactory.TryGetElementId(plainId).Id);
            // Long and short values are accepted as ids, not only int.
            Assert.Equal(new ElementId(7), ConvertingDataFactory.TryGetElementId(7L).Id);
            Assert.Equal(new ElementId(8), ConvertingDataFactory.TryGetElementId((short)8).Id);
            // An object with an Id property works whether that property holds an ElementId or an
            // int; an anonymous type is enough.
            Assert.Equal(plainId, ConvertingDataFactory.TryGetElementId(new { Id = plainId }).Id);
            Assert.Equal(new ElementId(9), ConvertingDataFactory.TryGetElementId(new { Id = 9 }).Id);
        }

        [Fact]
        public void Element_id_of_null_throws_unless_it_can_be_null_and_a_value_without_id_throws()
        {
            // Null fails unless canBeNull is set. In that case the whole result is null, not a
            // wrapper holding a null id.
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetElementId(null));
            Assert.Null(ConvertingDataFactory.TryGetElementId(null, canBeNull: true));
            // A numeric string is not parsed, and an Id property of -1 is refused as well.
            Assert.Equal("Could not extract ElementId", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetElementId("7")).Message);
            Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetElementId(new { Id = -1 }));
        }

        [Fact]
        public void Revit_element_from_itself_an_int_id_an_element_id_or_an_id_property()
        {
            // This is the element stored in the document, so each Assert.Same below proves the
            // lookup returns that very object.
            var curveElement = (CurveElement)document.GetElement(curveId);

            Assert.Same(curveElement, ConvertingDataFactory.TryGetRevitElement<CurveElement>(curveElement, document).Element);
            Assert.Same(curveElement, ConvertingDataFactory.TryGetRevitElement<CurveElement>(curveId.IntegerValue, document).Element);
            Assert.Same(curveElement, ConvertingDataFactory.TryGetRevitElement<CurveElement>(curveId, document).Element);
            Assert.Same(curveElement, ConvertingDataFactory.TryGetRevitElement<CurveElement>(new { Id = curveId }, document).Element);
            // Asking for the base type Element accepts a CurveElement.
            Assert.Same(curveElement, ConvertingDataFactory.TryGetRevitElement<Element>(new { Id = curveId.IntegerValue }, document).Element);
        }

        [Fact]
        public void Revit_element_of_another_type_missing_or_null_fails()
        {
            Assert.Throws<ArgumentException>(() => ConvertingDataFactory.TryGetRevitElement<CurveElement>(null, document));
            // Direct ids and unsupported inputs give a message with the same opening text whether
            // the element is missing or of the wrong type. Ids reached through an Id property
            // instead give two distinct messages, one for the wrong type and one for no element.
            Assert.StartsWith("Could not extract element", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetRevitElement<CurveElement>(plainId, document)).Message);
            Assert.StartsWith("Could not extract element", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetRevitElement<CurveElement>(999, document)).Message);
            Assert.Equal("Invalid type conversion", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetRevitElement<CurveElement>(new { Id = plainId }, document)).Message);
            Assert.Equal("Couldn't find specified object", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetRevitElement<CurveElement>(new { Id = 999 }, document)).Message);
            Assert.StartsWith("Could not extract element", Assert.Throws<Exception>(() => ConvertingDataFactory.TryGetRevitElement<CurveElement>("no id", document)).Message);
        }
    }
}
