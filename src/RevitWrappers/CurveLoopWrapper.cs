/*
 * Wraps a Revit CurveLoop, created empty or passed in, forwarding Append, Flip and GetExactLength
 * to it and exposing it through GetLoop or as a plain list of its curves.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MideVio.RevitWrappers
{
    public class CurveLoopWrapper
    {
        private CurveLoop CurveLoop { get; set; }

        public CurveLoopWrapper()
        {
            this.CurveLoop = new CurveLoop();
        }

        public CurveLoopWrapper(CurveLoop curveLoop)
        {
            this.CurveLoop = curveLoop;
        }

        public void Append(Curve dbCurve)
        {
            CurveLoop.Append(dbCurve);
        }

        public void Flip()
        {
            CurveLoop.Flip();
        }

        public double GetExactLength()
        {
            return CurveLoop.GetExactLength();
        }

        public CurveLoop GetLoop()
        {
            return CurveLoop;
        }

        /// <summary>
        /// Copies the curves into a new list in the loop's enumeration order, so adding to or
        /// removing from the returned list leaves the loop unchanged.
        /// </summary>
        public List<Curve> ToDbCurves()
        {
            List<Curve> CurvesToReturn = new List<Curve>();
            foreach (Curve item in CurveLoop)
                CurvesToReturn.Add(item);
            return CurvesToReturn;
        }
    }
}
