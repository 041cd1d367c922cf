using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MideVio.AlvaNex.Extensions;
using MideVio.AlvaNex.Iterator.Arguments;

namespace MideVio.AlvaNex.Iterator
{
    /// <summary>
    /// Builds argument combinations from single values or nested lists. Each combination becomes
    /// one FnArguments, and those are collected in FlattenArguments in depth-first order.
    /// </summary>
    public class Invoker
    {
        #region Required fields

        /// <summary>
        /// Kept in the order the arguments were added. ArgumentIndex records that order, so it can
        /// be restored after lists and scalars are split apart.
        /// </summary>
        private List<ArgumentBase> Arguments;
        /// <summary>
        /// Nested ArrayLists of FnArguments. The nesting depth follows the list depth of the
        /// inputs.
        /// </summary>
        private ArrayList ArgumentsList;
        /// <summary>
        /// List of FnArguments without trees
        /// </summary>
        private List<FnArguments> FlattenArguments = new List<FnArguments>();
        /// <summary>
        /// Stored by ExecuteWithReturn before the argument tree is built.
        /// </summary>
        private Func<FnArguments, object> unitaryCall;
        /// <summary>
        /// Increments with every call of
        /// <see cref="AddArgument(object, bool)"/>
        /// or
        /// <see cref="AddArgument{T}(T, bool)"/>
        /// </summary>
        private int nextArgumentIndex = 0;

        /// <summary>
        /// True below a level that found lists of unequal length. There, every deeper level only
        /// indexes its first list, even when the lengths match. It is set back when that level's
        /// branch is done, so sibling branches and later calls are not affected.
        /// </summary>
        private bool stopLacingPropagation = false;
        /// <summary>
        /// Set when no argument is a list, so the whole call is a single FnArguments.
        /// </summary>
        private bool NoList = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that instances come from Create and are filled through the chained
        /// AddArgument calls.
        /// </summary>
        private Invoker()
        {
            Arguments = new List<ArgumentBase>();
            ArgumentsList = new ArrayList();
        }

        #endregion

        #region Static Factory Method

        public static Invoker Create()
        {
            return new Invoker();
        }

        #endregion

        #region Arguments addition methods

        /// <summary>
        /// Generic Argument function, takes any object as an argument
        /// </summary>
        /// <param name="argument">any type of object,
        /// if it's of one of the basic Dynamo types it will be processed with no Dynamo specific casting</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgument(object argument, bool isLaced = false)
        {
            // The post-increment gives each argument a unique, ascending ArgumentIndex, starting
            // at 0.
            Arguments.Add(new Argument<Object>(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// Argument function that yields a Maybe of Type (generic), takes in a type of object
        /// Generic variant to handle arguments like obj, Obj, Surface, Surface... etc
        /// </summary>
        /// <typeparam name="T"> any type including Surface, Obj, List ... etc.</typeparam>
        /// <param name="argument">of same type as TYPE</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgument<T>(T argument, bool isLaced = false)
        {
            Arguments.Add(new Argument<T>(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// Static typed variant to handle arguments of type integer
        /// </summary>
        /// <param name="argument">of type Integer, can be cast using dynamo's nodes like (Int32.ByString or (int)doubleInt) you need to be sure it's double integer or otherwise it will pass as NULL</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgumentInteger(int argument, bool isLaced = false)
        {
            Arguments.Add(new ArgumentInt(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// dynamic Type variant to handle arguments of type integer
        /// </summary>
        /// <param name="argument">of type Integer, can be cast using dynamo's nodes like (Int32.ByString or (int)doubleInt) you need to be sure it's double integer or otherwise it will pass as NULL</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgumentInteger(object argument, bool isLaced = false)
        {
            Arguments.Add(new ArgumentInt(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// static Type variant to handle arguments of type double
        /// </summary>
        /// <param name="argument">of type Double, can be cast using dynamo's nodes like (Number.ByString or (double)int) you need to be sure it's double or otherwise it will pass as NULL</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgumentDouble(double argument, bool isLaced = false)
        {
            Arguments.Add(new ArgumentDouble(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// dynamic Type variant to handle arguments of type double
        /// </summary>
        /// <param name="argument">of type Double, can be cast using dynamo's nodes like (Number.ByString or (double)int) you need to be sure it's double or otherwise it will pass as NULL</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgumentDouble(object argument, bool isLaced = false)
        {
            Arguments.Add(new ArgumentDouble(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// static Type variant to handle arguments of type string
        /// </summary>
        /// <param name="argument">of type string</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgumentString(string argument, bool isLaced = false)
        {
            Arguments.Add(new ArgumentString(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        /// <summary>
        /// dynamic Type variant to handle arguments of type string
        /// </summary>
        /// <param name="argument">of type string, you need to be sure it's a string or otherwise it will pass as NULL, can be cast using dynamo's string nodes</param>
        /// <param name="isLaced">must be true if intended to be laced</param>
        /// <returns></returns>
        public Invoker AddArgumentString(object argument, bool isLaced = false)
        {
            Arguments.Add(new ArgumentString(nextArgumentIndex++, argument, isLaced));
            return this;
        }

        #endregion

        #region Execute Methods

        public object ExecuteWithReturn(Func<FnArguments, object> func)
        {
            unitaryCall = func;
            // A later call on the same instance starts from an empty tree.
            ArgumentsList.Clear();
            FlattenArguments.Clear();

            // With no list anywhere, the arguments become one combination. Otherwise DecomposeList
            // is entered with isFirstLevel true, so the top level ignores stopLacingPropagation.
            if (!Arguments.Any(x => x.GetMaybeValue().IsList))
            {
                NoList = true;
                ArgumentsList.Add(FnArguments.FromList(Arguments));
            }
            else
            {
                ArgumentsList = DecomposeList(Arguments, true);
            }

            // Must run before Flatten so that each FnArguments carries its position in the tree.
            SetUpLevels(ArgumentsList);
            Flatten(ArgumentsList);

            Parallel.ForEach(FlattenArguments, (fnArguments) =>
            {
                fnArguments.FunctionCallResult = unitaryCall(fnArguments);
            });
            var results = ArgumentsList.ForEachFunc(x => ((FnArguments)x).FunctionCallResult);
            return NoList ? results[0] : results;
        }

        /// <summary>
        /// Walks the tree. Each FnArguments gets its depth and its index within its parent list. In
        /// the NoList case the single FnArguments ends up at level 1, index 0. Anything other than
        /// an IList or an FnArguments throws.
        /// </summary>
        public void SetUpLevels(object fnArguments, int level = 0, int index = 0)
        {
            if (fnArguments is IList)
            {
                for (int i = 0; i < ((IList)fnArguments).Count; i++)
                {
                    var arg = ((IList)fnArguments)[i];
                    SetUpLevels(arg, level + 1, i);
                }

            }
            else if (fnArguments is FnArguments)
            {
                ((FnArguments)fnArguments).LevelLocatlisation.SetLevel(level);
                ((FnArguments)fnArguments).LevelLocatlisation.SetIndex(index);
            }
            else
            {
                throw (new System.Exception("Unrecognised types"));
            }

        }
        /// <summary>
        /// Depth-first and left to right, so the flat order matches reading the tree in order.
        /// </summary>
        public void Flatten(ArrayList arrayList)
        {
            foreach (object item in arrayList)
            {
                if (item is ArrayList)
                    Flatten((ArrayList)item);
                else FlattenArguments.Add((FnArguments)item);
            }
        }

        #endregion

        #region (1) -- Case of all having same List length
        /// <summary>
        /// Zips the lists: combination i takes element i of every argument. The count comes from
        /// the first argument; the caller has already checked that all lengths are equal.
        /// </summary>
        private ArrayList HandleAllListsWithSameLength(List<ArgumentBase> _arguments)
        {
            var listSize = ((IList)_arguments.First().GetMaybeValue().GetValue()).Count;
            var sublist = new ArrayList();

            for (int i = 0; i < listSize; i++)
            {
                var tempArguments = new List<ArgumentBase>();
                foreach (var argument in _arguments)
                {
                    tempArguments.Add(argument.CreateArgumentBaseAtIndex(i));
                }
                
                // An element that is still a list is decomposed again, which nests the result one
                // level deeper.
                if (tempArguments.Any(x => x.GetMaybeValue().IsList))
                {
                    sublist.Add(DecomposeList(tempArguments, false));
                }
                else
                {
                    sublist.Add(FnArguments.FromList(tempArguments));
                }

            }
            return sublist;
        }
        #endregion

        #region (2) -- Case of all having some different length
        /// <summary>
        /// Only the first list is indexed. The other arguments pass whole into every combination
        /// and are broken down at the next level. Example: [a,b] with [1,2,3] gives [a,[1,2,3]] and
        /// [b,[1,2,3]], which then become a-1, a-2, a-3, b-1, b-2, b-3.
        /// </summary>
        private ArrayList HandleAllListsWithDifferentLength(List<ArgumentBase> _arguments)
        {
            var mainArgument = _arguments.First();
            var listSize = ((IList)mainArgument.GetMaybeValue().GetValue()).Count;
            var result = new ArrayList();

            for (int i = 0; i < listSize; i++)
            {
                var tempArguments = new List<ArgumentBase>() { mainArgument.CreateArgumentBaseAtIndex(i) };
                              
                for (int z = 1; z < _arguments.Count; z++)
                {
                    tempArguments.Add(_arguments[z]);
                }
                
                if (tempArguments.Any(x => x.GetMaybeValue().IsList))
                {
                    result.Add(DecomposeList(tempArguments, false));
                }
                else
                {
                    result.Add(FnArguments.FromList(tempArguments));
                }
            }
            return result;
        }
        #endregion

        #region (3) Case of some having same length
        /// <summary>
        /// Zips the equal-length lists by index and repeats every non-list argument in each
        /// combination.
        /// </summary>
        private ArrayList HandleSomeListsWithSameLength(List<ArgumentBase> _sameLengthListsArguments, List<ArgumentBase> _restOfArguments)
        {
            ArrayList result = new ArrayList();
            
            // All lists in _sameLengthListsArguments have this count.
            var listSize = ((IList)_sameLengthListsArguments.First().GetMaybeValue().GetValue()).Count;

            for (int i = 0; i < listSize; i++)
            {
                var tempArguments = new List<ArgumentBase>();
                foreach (var argument in _sameLengthListsArguments)
                {
                    tempArguments.Add(argument.CreateArgumentBaseAtIndex(i));
                }

                var joinedList = tempArguments.Concat(_restOfArguments).ToList();
                // Concat puts lists ahead of scalars. Sorting by ArgumentIndex restores the order
                // the arguments were added, so FnArguments sees them in their original positions.
                joinedList.Sort((_arg1, _arg2) => _arg1.ArgumentIndex.CompareTo(_arg2.ArgumentIndex));
                
                if (joinedList.Any(x => x.GetMaybeValue().IsList))
                {
                    result.Add(DecomposeList(joinedList, false));
                }
                else
                {
                    result.Add(FnArguments.FromList(joinedList));
                }
            }
            return result;
        }
        #endregion

        #region (4) -- Case of some having same length and others different
        /// <summary>
        /// Only the first list is indexed. The other lists and all scalars pass whole into each
        /// combination, to be broken down at deeper levels.
        /// </summary>
        private ArrayList HandleSomeListsWithDifferentLength(List<ArgumentBase> _someLists, List<ArgumentBase> _restOfArguments)
        {
            ArrayList result = new ArrayList();
            
            // This is the count of the first list, whatever the lengths of the others.
            var listSize = ((IList)_someLists.First().GetMaybeValue().GetValue()).Count;
            var mainArgument = _someLists.First();
            
            for (int i = 0; i < listSize; i++)
            {
                var tempArguments = new List<ArgumentBase>() { mainArgument.CreateArgumentBaseAtIndex(i) };

                if (_someLists.Count() > 1)
                {
                    for (int b = 1; b < _someLists.Count; b++)
                    {
                        tempArguments.Add(_someLists[b]);
                    }
                }

                var joinedList = tempArguments.Concat(_restOfArguments).ToList();
                // Restores the order the arguments were added after lists were moved ahead of
                // scalars.
                joinedList.Sort((_arg1, _arg2) => _arg1.ArgumentIndex.CompareTo(_arg2.ArgumentIndex));
                
                if (joinedList.Any(x => x.GetMaybeValue().IsList))
                {
                    result.Add(DecomposeList(joinedList, false));
                }
                else
                {
                    result.Add(FnArguments.FromList(joinedList));
                }
            }
            return result;
        }
        #endregion

        #region DecomposeList Central Logic
        /// <summary>
        /// Picks one of four strategies by checking whether all arguments are lists and whether
        /// those lists share a length. Below the first level, once stopLacingPropagation is set,
        /// matching lengths also get the index-only-the-first-list treatment.
        /// </summary>
        private ArrayList DecomposeList(List<ArgumentBase> arguments, bool isFirstLevel)
        {

            var allList = arguments.All(x => x.GetMaybeValue().IsList);
            if (allList)
            {
                bool sameLength = arguments.Select(x => (IList)x.GetMaybeValue().GetValue()).Select(x => x.Count).ToList().AllSameValue();
                if (sameLength)
                {
                    if (!isFirstLevel && stopLacingPropagation)
                    {
                        return HandleAllListsWithDifferentLength(arguments);

                    }
                    else return HandleAllListsWithSameLength(arguments);

                }
                else
                {
                    // Setting this before recursing makes every deeper level of this branch stop
                    // zipping.
                    var wasStopped = stopLacingPropagation;
                    stopLacingPropagation = true;
                    var crossed = HandleAllListsWithDifferentLength(arguments);
                    stopLacingPropagation = wasStopped;
                    return crossed;
                }
            }
            else
            {
                var someLists = arguments.Where(x => x.GetMaybeValue().IsList).ToList();
                var restOfArguments = arguments.Where(x => !x.GetMaybeValue().IsList).ToList();

                // Only the list arguments are compared; scalars have no length.
                var sameLength = someLists.Select(x => (IList)x.GetMaybeValue().GetValue()).Select(x => x.Count).ToList().AllSameValue();

                if (sameLength)
                {
                    if (!isFirstLevel && stopLacingPropagation)
                    {
                        return HandleSomeListsWithDifferentLength(someLists, restOfArguments);
                    }
                    else return HandleSomeListsWithSameLength(someLists, restOfArguments);
                }
                else
                {
                    var wasStopped = stopLacingPropagation;
                    stopLacingPropagation = true;
                    var crossed = HandleSomeListsWithDifferentLength(someLists, restOfArguments);
                    stopLacingPropagation = wasStopped;
                    return crossed;
                }

            }
        }
        #endregion
    }
}
