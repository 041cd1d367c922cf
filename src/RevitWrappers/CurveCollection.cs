/*
 * Holds an ordered list of Revit Curve objects that starts empty or with one curve; Append adds to
 * it, and GetCurves hands out the live list itself, so changes made by callers show up here.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MideVio.RevitWrappers
{
    public class CurveCollection
    {
        private IList<Curve> Curves { get; set; }

        public CurveCollection()
        {
            this.Curves = new List<Curve>();
        }

        public CurveCollection(Curve Curve)
        {
            this.Curves = new List<Curve>() { Curve };
        }

        public void Append(Curve dbCurve)
        {
            Curves.Add(dbCurve);
        }

        public IList<Curve> GetCurves()
        {
            return Curves;
        }
    }
}
