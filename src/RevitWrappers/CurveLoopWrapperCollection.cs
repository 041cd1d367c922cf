/*
 * Groups CurveLoopWrapper objects in an ordered list that starts empty or is the list passed in;
 * Append adds to it and GetLoopsWrappers returns that same list.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MideVio.RevitWrappers
{
    public class CurveLoopWrapperCollection
    {
        private List<CurveLoopWrapper> CurveLoops { get; set; }

        public CurveLoopWrapperCollection()
        {
            CurveLoops = new List<CurveLoopWrapper>();
        }

        public CurveLoopWrapperCollection(List<CurveLoopWrapper> Loops)
        {
            // The list is kept by reference, so later changes by the caller show here, and a null
            // list makes Append throw.
            this.CurveLoops = Loops;
        }

        public void Append(CurveLoopWrapper loop)
        {
            CurveLoops.Add(loop);
        }

        public List<CurveLoopWrapper> GetLoopsWrappers()
        {
            return CurveLoops;
        }
    }
}
