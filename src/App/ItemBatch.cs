/*
 * Pairs a flat list of LongPair values with a list of LongPair groups.
 */
using System.Collections.Generic;
using Materials;

namespace App
{
	public struct ItemBatch
	{
		public List<LongPair> Items;

		public List<List<LongPair>> ItemGroups;
	}
}
