// Stand-in for Revit's API (Autodesk.Revit.DB), a CAD system that no registry serves.
// Only the members the library calls, plus what a caller needs to make input; not the real API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId
    {
        public ElementId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }

        public override bool Equals(object obj) => obj is ElementId other && other.IntegerValue == IntegerValue;

        public override int GetHashCode() => IntegerValue;

        public override string ToString() => IntegerValue.ToString();
    }

    public class Element
    {
        public ElementId Id { get; internal set; }
    }

    public class CurveElement : Element
    {
        public CurveElement(Curve geometryCurve) { GeometryCurve = geometryCurve; }

        public Curve GeometryCurve { get; }
    }

    /// <summary>
    /// Holds elements by id; it is modifiable only while a transaction on it is open.
    /// </summary>
    public class Document
    {
        private readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();

        internal Transaction OpenTransaction { get; set; }

        public bool IsModifiable => OpenTransaction != null;

        public Element GetElement(ElementId id) => elements.TryGetValue(id, out var element) ? element : null;

        public ElementId AddElement(Element element)
        {
            element.Id = new ElementId(elements.Count == 0 ? 1 : elements.Keys.Max(x => x.IntegerValue) + 1);
            elements.Add(element.Id, element);
            return element.Id;
        }
    }

    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    public abstract class Curve
    {
        public abstract XYZ GetEndPoint(int index);

        public abstract double Length { get; }

        internal abstract Curve CreateReversed();
    }

    public class Line : Curve
    {
        private readonly XYZ start;
        private readonly XYZ end;

        private Line(XYZ start, XYZ end) { this.start = start; this.end = end; }

        /// <summary>
        /// No length check is made here, whereas Revit's Line.CreateBound throws when the points
        /// are closer than its short-curve tolerance.
        /// </summary>
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2) => new Line(endpoint1, endpoint2);

        public override XYZ GetEndPoint(int index) => index == 0 ? start : index == 1 ? end : throw new ArgumentOutOfRangeException(nameof(index));

        public override double Length => Math.Sqrt(Math.Pow(end.X - start.X, 2) + Math.Pow(end.Y - start.Y, 2) + Math.Pow(end.Z - start.Z, 2));

        internal override Curve CreateReversed() => new Line(end, start);
    }

    public class CurveLoop : IEnumerable<Curve>
    {
        private List<Curve> curves = new List<Curve>();

        /// <summary>
        /// This appends without checking continuity, whereas Revit's CurveLoop.Append rejects a
        /// curve that does not start where the previous one ends.
        /// </summary>
        public void Append(Curve curve) => curves.Add(curve);

        /// <summary>
        /// Reverses the loop: the curves in the other order, each one reversed.
        /// </summary>
        public void Flip() => curves = curves.AsEnumerable().Reverse().Select(x => x.CreateReversed()).ToList();

        public double GetExactLength() => curves.Sum(x => x.Length);

        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public enum DisplayUnitType
    {
        DUT_MILLIMETERS,
        DUT_SQUARE_MILLIMETERS
    }

    /// <summary>
    /// Internal units are feet and square feet.
    /// </summary>
    public static class UnitUtils
    {
        private static double Factor(DisplayUnitType unit) =>
            unit == DisplayUnitType.DUT_MILLIMETERS ? 304.8 : 304.8 * 304.8;

        public static double ConvertFromInternalUnits(double value, DisplayUnitType displayUnit) => value * Factor(displayUnit);

        public static double ConvertToInternalUnits(double value, DisplayUnitType displayUnit) => value / Factor(displayUnit);
    }

    /// <summary>
    /// Makes the document modifiable from Start until Commit or Dispose. As in Revit, a transaction
    /// without a name can't start.
    /// </summary>
    public class Transaction : IDisposable
    {
        private readonly Document document;
        private readonly string name;

        public Transaction(Document document) { this.document = document; }

        public Transaction(Document document, string name) : this(document) { this.name = name; }

        /// <summary>
        /// Starting replaces any transaction already open on the document, whereas Revit throws,
        /// allowing only one open transaction per document.
        /// </summary>
        public void Start()
        {
            if (string.IsNullOrEmpty(name)) throw new InvalidOperationException("The transaction has no name");
            document.OpenTransaction = this;
        }

        public void Commit() => End();

        /// <summary>
        /// Dispose does what Commit does, whereas Revit rolls back a transaction that is disposed
        /// before it is committed.
        /// </summary>
        public void Dispose() => End();

        private void End()
        {
            if (document.OpenTransaction == this) document.OpenTransaction = null;
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural
    }
}
