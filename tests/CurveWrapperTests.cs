/*
 * Checks the wrapper types: CurveLoopWrapper keeps appended curves in order, hands out a copy of
 * them, measures them and flips them, and the collection wrappers list constructor items before
 * appended ones. XYZ compares by reference here, so the flip check passes only if the reversed
 * curves hold the very XYZ objects A, B and C.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using MideVio.RevitWrappers;
using Xunit;

namespace MideVio.Tests
{
    public class CurveWrapperTests
    {
        /// <summary>
        /// A to B is 3 ft and B to C is 4 ft, so a loop of the two lines measures 7.
        /// </summary>
        private static readonly XYZ A = new XYZ(0, 0, 0), B = new XYZ(3, 0, 0), C = new XYZ(3, 4, 0);

        [Fact]
        public void Curve_loop_wrapper_appends_flips_measures_and_copies_its_curves_in_loop_order()
        {
            var first = Line.CreateBound(A, B);
            var second = Line.CreateBound(B, C);
            var wrapper = new CurveLoopWrapper();
            wrapper.Append(first);
            wrapper.Append(second);

            var curves = wrapper.ToDbCurves();
            // Clearing the returned list must leave the wrapper untouched, so ToDbCurves has to
            // hand out a copy.
            curves.Clear();

            Assert.Equal(new Curve[] { first, second }, wrapper.ToDbCurves());
            Assert.Equal(7, wrapper.GetExactLength(), 9);
            wrapper.Flip();
            var flipped = wrapper.ToDbCurves();
            // After the flip the loop runs C→B, then B→A: the order is reversed and each line is
            // turned around, while the length stays 7.
            Assert.Equal(new[] { C, B, B, A }, new[] { flipped[0].GetEndPoint(0), flipped[0].GetEndPoint(1), flipped[1].GetEndPoint(0), flipped[1].GetEndPoint(1) });
            Assert.Equal(7, wrapper.GetExactLength(), 9);
        }

        [Fact]
        public void Collections_hold_what_is_appended_after_what_they_were_given()
        {
            var line = Line.CreateBound(A, B);
            var curves = new CurveCollection(line);
            // A null curve is stored like any other, as the later check for { line, null }
            // expects.
            curves.Append(null);
            var collections = new CurveCollectionCollection(new List<CurveCollection> { curves });
            collections.Append(new CurveCollection());
            var loops = new CurveLoopWrapperCollection();
            loops.Append(new CurveLoopWrapper(new CurveLoop()));
            // The same normal added twice is kept twice; nothing is de-duplicated.
            var normals = new NormalCollection(C);
            normals.Append(C);

            Assert.Equal(new Curve[] { line, null }, curves.GetCurves());
            Assert.Same(curves, collections.GetCollections()[0]);
            Assert.Empty(collections.GetCollections()[1].GetCurves());
            Assert.Single(loops.GetLoopsWrappers());
            Assert.Equal(new[] { C, C }, normals.GetNormals());
        }
    }
}
