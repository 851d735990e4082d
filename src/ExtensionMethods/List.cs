using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Brimerel.GCMS.ExtensionMethods
{
   /// <summary>
   /// Extension methods for lists and sequences.
   /// </summary>
   public static class List
   {
      /// <summary>
      /// One shared Random is used so that quick successive calls don't get identical time-seeded
      /// sequences.
      /// </summary>
      internal static Random Randomizer = new Random();

      /// <summary>
      /// Returns the items of the sequence in random order.
      /// </summary>
      /// <typeparam name="T">The item type.</typeparam>
      /// <param name="source">The source sequence.</param>
      /// <returns>A shuffled list of the items.</returns>
      public static IEnumerable<T> Randomize<T>(this IEnumerable<T> source)
      {
         List<T> result = new List<T>();
         // The source is enumerated once and copied, so the original is never reordered. The
         // result is a complete list, not a lazy sequence.
         List<T> remaining = new List<T>(source);
         while (remaining.Count > 0)
         {
            // Each step picks uniformly from the items still remaining, so every order is equally
            // likely.
            int index = remaining.Count == 1 ? 0 : Randomizer.Next(remaining.Count);
            result.Add(remaining[index]);
            // RemoveAt shifts the later items, so the shuffle costs O(n²) for n items.
            remaining.RemoveAt(index);
         }
         return result;
      }

      /// <summary>
      /// Sorts the list in place with a bubble sort. Binding lists raise a single reset afterwards.
      /// </summary>
      /// <typeparam name="T">The item type.</typeparam>
      /// <param name="source">The list to sort.</param>
      public static void BubbleSort<T>(this IList<T> source) where T : IComparable<T>
      {
         BindingList<T> bindingList = source as BindingList<T>;
         if (bindingList != null)
         {
            // Event notifications stay off during the swaps, so bound controls see only the one
            // reset at the end.
            bindingList.RaiseListChangedEvents = false;
         }

         // A list of zero or one items runs no passes.
         for (int pass = 0; pass < source.Count - 1; pass++)
         {
            bool swapped = false;
            // Each pass moves the largest remaining item to the end, so the last "pass" items are
            // already in place.
            for (int index = 0; index < source.Count - pass - 1; index++)
            {
               T current = source[index];
               // Only strictly greater items are swapped, so equal items keep their relative
               // order.
               if (current.CompareTo(source[index + 1]) > 0)
               {
                  source[index] = source[index + 1];
                  source[index + 1] = current;
                  swapped = true;
               }
            }
            // A pass with no swaps means the list is sorted, so already sorted input costs a
            // single pass.
            if (!swapped)
            {
               break;
            }
         }

         if (bindingList != null)
         {
            bindingList.RaiseListChangedEvents = true;
            bindingList.ResetBindings();
         }
      }
   }
}
