// A short example of the library on the stand-ins in stubs/: a document with two line curve elements,
// and a few conversions run on them.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using MideVio;
using MideVio.AlvaNex;

var document = new Document();
// AddElement numbers each element one above the highest id so far, starting at 1, so these two get
// ids 1 and 2.
var ids = new List<ElementId>
{
    document.AddElement(new CurveElement(Line.CreateBound(new XYZ(0, 0, 0), new XYZ(10, 0, 0)))),
    document.AddElement(new CurveElement(Line.CreateBound(new XYZ(10, 0, 0), new XYZ(10, 5, 0)))),
};

Console.WriteLine("Curve element ids to geometry curves (feet to millimetres):");
// The first line, 10 ft along X, should print with its end at 3048 mm, since 10 × 304.8 = 3048.
foreach (var curve in ConvertingDataFactory.TryGetOrSetDsCurves(ids, document))
    Console.WriteLine($"  {curve}");

// 304.8 mm and 609.6 mm are 1 ft and 2 ft, so the printed XYZ should read (1, 2, 0).
var point = Autodesk.DesignScript.Geometry.Point.ByCoordinates(304.8, 609.6, 0);
Console.WriteLine($"Geometry point {point} to model XYZ: {ConvertingDataFactory.TryGetOrSetDbXYZ(point).XYZ}");

var direction = new XYZ(0, 0, 1);
// The tests expect a vector to keep its numbers, so this should print (0, 0, 1) with no unit
// scaling.
Console.WriteLine($"Model XYZ {direction} to geometry vector: {ConvertingDataFactory.TryGetOrSetDsVector(direction).Vector}");

var length = ((CurveElement)document.GetElement(ids[0])).GeometryCurve.Length;
// The cast holds because ids[0] was added as a CurveElement. Its line runs from (0,0,0) to
// (10,0,0), so the length is 10 ft.
Console.WriteLine($"Length of element {ids[0]}: {length} ft = {ConvertingDataFactory.ConvertFromInternalInMM(length)} mm");

Transact.UsingTransaction(document, () => Console.WriteLine($"Inside UsingTransaction, document modifiable: {document.IsModifiable}"));
Console.WriteLine($"After UsingTransaction, document modifiable: {document.IsModifiable}");
