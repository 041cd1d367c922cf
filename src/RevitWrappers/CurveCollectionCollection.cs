/*
 * Groups CurveCollection objects in an ordered list that starts empty or is the list passed in;
 * Append adds to it and GetCollections returns that same list.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace MideVio.RevitWrappers
{
    public class CurveCollectionCollection
    {
        private List<CurveCollection> Collections { get; set; }

        public CurveCollectionCollection()
        {
            Collections = new List<CurveCollection>();
        }

        public CurveCollectionCollection(List<CurveCollection> Collections)
        {
            // The list is kept by reference, so later changes by the caller show here, and a null
            // list makes Append throw.
            this.Collections = Collections;
        }

        public void Append(CurveCollection collection)
        {
            Collections.Add(collection);
        }

        public List<CurveCollection> GetCollections()
        {
            return Collections;
        }
    }
}
