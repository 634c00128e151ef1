/*
 * Keeps objects by key in one dictionary and, beside it, groups the same objects into hash sets by
 * a value the index factory computes from each object, so lookups work both by key and by that
 * derived index. Add, the indexer setter and GetOrAdd update both structures through AddToIndex,
 * Remove updates both through RemoveFromIndex, and Clear empties both. An object's bucket is found
 * by running the index factory again on the object's current state. For that reason, a change that
 * alters the index must go through UpdateIndex, which takes the object out of its old bucket
 * before the change and files it under the new one after. The extension method builds the
 * collection from a sequence using a key selector.
 */
using Brivitro.Model.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Brivitro.App.MenuTree.Collections
{
	public class IndexedDictionary<Tkey, Tobj, Tindex> where Tobj : class
	{
		private readonly Dictionary<Tkey, Tobj> objectsDict;
		/// <summary>
		/// Maps each index value to the set of objects that produce it; RemoveFromIndex deletes a
		/// bucket once its last object is removed.
		/// </summary>
		private readonly Dictionary<Tindex, HashSet<Tobj>> indexedData;
		private readonly Func<Tobj, Tindex> indexFactory;

		public Tobj this[Tkey key] 
		{ 
			get => objectsDict[key]; 
			// Goes through Add, so assigning to a key that already exists throws rather than
			// replacing the stored object.
			set
			{
				ArgumentNullException.ThrowIfNull(value, "new value");
				Add(key, value);
			}
		}

		public ICollection<Tkey> Keys => objectsDict.Keys;

		public ICollection<Tobj> Values => objectsDict.Values;

		public ICollection<Tindex> Indexes => indexedData.Keys;

		public int Count => objectsDict.Count;

		public bool IsReadOnly => false;

		public IndexedDictionary(Func<Tobj, Tindex> indexFactory)
		{
			objectsDict = [];
			indexedData = [];
			this.indexFactory = indexFactory;
		}

		public IndexedDictionary(Dictionary<Tkey, Tobj> menuObjects, Func<Tobj, Tindex> indexFactory) : this(indexFactory)
		{
			objectsDict = new(menuObjects);
			indexedData = [];
			// Builds the buckets in one pass: for objects A and B with index 1 and C with index 2,
			// the result holds 1 → {A, B} and 2 → {C}.
			var objectsGroupedByIndex = menuObjects.Values.ToArray().GroupBy(indexFactory);

			foreach (var grouping in objectsGroupedByIndex)
			{
				indexedData.Add(grouping.Key, grouping.ToHashSet());
			}
		}

		public void Add(Tkey key, Tobj value)
		{
			ArgumentNullException.ThrowIfNull(key, nameof(key));
			ArgumentNullException.ThrowIfNull(value, nameof(value));

			objectsDict.Add(key, value);
			AddToIndex(value);
		}

		public void Add(KeyValuePair<Tkey, Tobj> item)
		{
			ArgumentNullException.ThrowIfNull(item, nameof(item));

			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			objectsDict.Clear();
			indexedData.Clear();
		}

		public bool Contains(KeyValuePair<Tkey, Tobj> item)
		{
			return objectsDict.Contains(item);
		}

		public bool ContainsKey(Tkey key)
		{
			return objectsDict.ContainsKey(key);
		}

		public bool ContainsIndex(Tindex key)
		{
			return indexedData.ContainsKey(key);
		}

		public bool UpdateIndex(Tkey objectKey, Action<Tobj> valueFactory)
		{
			if (!objectsDict.TryGetValue(objectKey, out Tobj dictValue))
				return false;

			// The old index must be computed before valueFactory mutates the object; computed
			// afterwards, it would point at the new bucket and leave the object in the old one.
			Tindex indexKey = indexFactory(dictValue);

			RemoveFromIndex(indexKey, dictValue);
			valueFactory(dictValue);
			AddToIndex(dictValue);

			return true;
		}

		public bool Remove(Tkey key)
		{
			if (!objectsDict.ContainsKey(key))
				return false;

			var dictValue = objectsDict[key];

			// Recomputes the index from the object's current state to find the bucket the object
			// sits in.
			Tindex indexKey = indexFactory(dictValue);
			RemoveFromIndex(indexKey, dictValue);

			return objectsDict.Remove(key);
		}

		public IEnumerable<Tobj> GetValues(List<Tkey> keys)
		{
			if (keys == null)
				return Array.Empty<Tobj>();

			// Keys with no stored object are skipped, so the result can be shorter than the input
			// list.
			List<Tobj> objects = new(keys.Capacity);

			foreach (Tkey key in keys)
			{
				if (objectsDict.TryGetValue(key, out Tobj value))
					objects.Add(value);
			}

			return objects;
		}

		/// <summary>
		/// Tries to get the object for the given key.
		/// </summary>
		/// <returns>true when key was found; otherwise false.</returns>
		public bool TryGetValue(Tkey key, [MaybeNullWhen(false)] out Tobj value)
		{
			return objectsDict.TryGetValue(key, out value);
		}

		/// <summary>
		/// Gets the object for the given key.
		/// Adds the new object when the object wasn't found in the dictionary.
		/// </summary>
		/// <exception cref="ArgumentNullException">value factory produced null object</exception>
		public Tobj GetOrAdd(Tkey key, Func<Tkey, Tobj> valueFactory)
		{
			if (objectsDict.TryGetValue(key, out Tobj value))
				return value;

			Tobj newObject = valueFactory(key);
			ArgumentNullException.ThrowIfNull(newObject, "new object");

			objectsDict.Add(key, newObject);
			AddToIndex(newObject);

			return newObject;
		}

		/// <summary>
		/// Gets all the objects for the provided index key.
		/// </summary>
		/// <returns>true when index has been found; otherwise false.</returns>
		public bool TryGetIndexed(Tindex index, [MaybeNullWhen(false)] out HashSet<Tobj> dict)
		{
			return indexedData.TryGetValue(index, out dict);
		}

		private void AddToIndex(Tobj @object)
		{
			Tindex indexKey = indexFactory(@object);

			// Buckets are created only when first needed, and the set ignores a second add of the
			// same object.
			if (!indexedData.ContainsKey(indexKey))
				indexedData.Add(indexKey, new HashSet<Tobj> { });

			indexedData[indexKey].Add(@object);
		}

		private void RemoveFromIndex(Tindex indexKey, Tobj dictValue)
		{
			if (indexedData.ContainsKey(indexKey))
			{
				indexedData[indexKey].Remove(dictValue);

				// Dropping empty buckets keeps Indexes and ContainsIndex reporting only indexes
				// that still have objects.
				if (indexedData[indexKey].Count == 0)
				{
					indexedData.Remove(indexKey);
				}
			}
		}
	}

	public static class IEnumerableExtension
	{
		public static IndexedDictionary<Tkey, Tobj, Tindex> ToIndexedDictionary<Tkey, Tobj, Tindex>(
			this IEnumerable<Tobj> menuObjects,
			Func<Tobj, Tkey> keyFactory,
			Func<Tobj, Tindex> indexFactory)
			where Tobj : class
		{
			// ToDictionary throws if two objects yield the same key, so keys must be unique across
			// the sequence.
			return new IndexedDictionary<Tkey, Tobj, Tindex>(menuObjects.ToDictionary(x => keyFactory(x)), indexFactory);
		}
	}
}
