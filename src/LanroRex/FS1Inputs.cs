/*
 * Holds a formula's inputs as a 1-based collection of FS1Value objects, sized by Setup and read
 * through the 1-based indexer, the 0-based Item0, or enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using CodeArchitects.VB6Library;

namespace LanroRex
{
	[VB6ObjectAttribute("LanroRex.FS1Inputs")]
	public class FS1Inputs : IEnumerable
	{
		private Collection6 mcolValues = new Collection6();

		protected internal FS1Inputs() { }

		public FS1Value this[int lngIndex1]
		{
			get
			{
				return (FS1Value)mcolValues[lngIndex1];
			}
		}

		public int Count
		{
			get
			{
				return mcolValues.Count;
			}
		}

		public FS1Value Item0(int lngIndex0)
		{
			// Shifts to the 1-based indexer, so Item0(0) returns this[1].
			return this[lngIndex0 + 1];
		}

		internal void Setup(int lngInputCount)
		{
			FS1Value objValue = null;
			// All existing values are removed first, so each Setup call leaves only fresh values;
			// a count of zero or less leaves the collection empty.
			while (mcolValues.Count >= 1)
			{
				mcolValues.Remove(1);
			}
			while (mcolValues.Count < lngInputCount)
			{
				objValue = new FS1Value();
				mcolValues.Add(objValue);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public IEnumerator GetEnumerator()
		{
			return mcolValues.GetEnumerator();
		}
	}
}
