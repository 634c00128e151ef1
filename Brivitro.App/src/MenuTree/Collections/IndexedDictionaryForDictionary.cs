using Brivitro.Model.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.App.MenuTree.Collections
{
	/// <summary>
	/// Maps a type key to its objects by id, and separately groups the same objects by DatabaseId
	/// and then by type key.
	/// </summary>
	public class IndexedDictionaryForDictionary<Tt, Tobj> where Tobj : class, IIndexedDictionaryObject
	{
		private readonly Dictionary<Tt, Dictionary<int, Tobj>> allMenuObjects;
		private readonly Dictionary<int, Dictionary<Tt, HashSet<Tobj>>> indexedByDB;

		public Dictionary<int, Tobj> this[Tt key]
		{
			get => allMenuObjects[key];
			// Assigning here drops the old dictionary's objects from indexedByDB and indexes the
			// objects of the new dictionary.
			set
			{
				Remove(key);
				Add(key, value);
			}
		}

		public ICollection<Tt> Keys => allMenuObjects.Keys;

		public ICollection<Dictionary<int, Tobj>> Values => allMenuObjects.Values;

		public ICollection<int> Indexes => indexedByDB.Keys;

		public int Count => allMenuObjects.Count;

		public bool IsReadOnly => false;

		public IndexedDictionaryForDictionary()
		{
			allMenuObjects = [];
			indexedByDB = [];
		}

		public void Add(Tt key, Dictionary<int, Tobj> value)
		{
			ArgumentNullException.ThrowIfNull(value, nameof(value));

			allMenuObjects.Add(key, value);
			// ToArray takes a snapshot so grouping does not enumerate the caller's dictionary
			// lazily; objects from one dictionary can land under several database ids.
			var objectsGroupedByDBId = value.Values.ToArray().GroupBy(x => x.DatabaseId);
			AddToIndex(objectsGroupedByDBId, key);
		}

		public void Add(KeyValuePair<Tt, Dictionary<int, Tobj>> item)
		{
			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			allMenuObjects.Clear();
			indexedByDB.Clear();
		}

		public bool Contains(KeyValuePair<Tt, Dictionary<int, Tobj>> item)
		{
			return allMenuObjects.Contains(item);
		}

		public bool ContainsKey(Tt key)
		{
			return allMenuObjects.ContainsKey(key);
		}

		public bool ContainsIndex(int key)
		{
			return indexedByDB.ContainsKey(key);
		}

		public bool Remove(Tt key)
		{
			if (!allMenuObjects.ContainsKey(key))
				return false;
			// Only the objects of this key are removed from each set; emptied sets and database
			// entries are left in place, so ContainsIndex can still return true.
			var objectsGroupedByDBId = allMenuObjects[key].Values.ToArray().GroupBy(x => x.DatabaseId);
			foreach (var objectGroup in objectsGroupedByDBId)
			{
				if (indexedByDB.ContainsKey(objectGroup.Key) && indexedByDB[objectGroup.Key].ContainsKey(key))
				{
					// ExceptWith compares by the set's equality, so removal depends on Tobj
					// equality matching the instances that were indexed.
					indexedByDB[objectGroup.Key][key].ExceptWith(objectGroup.ToHashSet());
				}
			}
			return allMenuObjects.Remove(key);
		}

		/// <summary>
		/// Removes every object of the given type in one database from both maps; objects of that
		/// type in other databases remain.
		/// </summary>
		public bool RemoveByIndex(int index, Tt key)
		{
			if (!indexedByDB.TryGetValue(index, out var objectDictionary)
				|| !objectDictionary.TryGetValue(key, out HashSet<Tobj> setOfIndexedObjects))
				return false;

			foreach (var @object in setOfIndexedObjects)
			{
				// Assumes the type key still exists in allMenuObjects; the indexer throws
				// KeyNotFoundException when it does not.
				allMenuObjects[key].Remove(@object.Id);
			}

			return indexedByDB[index].Remove(key);
		}

		public bool RemoveObject(Tt type, int id)
		{
			if (!allMenuObjects.ContainsKey(type))
				return false;
			Dictionary<int, Tobj> objects = allMenuObjects[type];
			if (!objects.ContainsKey(id))
				return false;
			var @object = objects[id];
			// Uses the object's current DatabaseId; if it changed since indexing, the old set
			// keeps the object.
			if (indexedByDB.ContainsKey(@object.DatabaseId) && indexedByDB[@object.DatabaseId].ContainsKey(type))
				indexedByDB[@object.DatabaseId][type].Remove(@object);
			return objects.Remove(id);
		}

		/// <summary>
		/// Tries to get the dictionary of menu objects for the given key.
		/// </summary>
		/// <returns>true when key was found; otherwise false.</returns>
		public bool TryGetValue(Tt key, [MaybeNullWhen(false)] out Dictionary<int, Tobj> value)
		{
			return allMenuObjects.TryGetValue(key, out value);
		}

		public bool TryGetObjectValue(Tt objectType, int id, [MaybeNullWhen(false)] out Tobj singleObject)
		{
			if (!allMenuObjects.TryGetValue(objectType, out var objects))
			{
				singleObject = default;
				return false;
			}
			return objects.TryGetValue(id, out singleObject);
		}

		/// <summary>
		/// Gets the dictionary for the given key.
		/// Creates the new dictionary when the key doesn't exist in the dictionary.
		/// </summary>
		/// <exception cref="ArgumentNullException">value factory produced null object</exception>
		public Dictionary<int, Tobj> GetOrAdd(Tt type, Func<Tt, Dictionary<int, Tobj>> valueFactory)
		{
			if (allMenuObjects.TryGetValue(type, out var objects))
				return objects;

			Dictionary<int, Tobj> newObject = valueFactory(type);
			ArgumentNullException.ThrowIfNull(newObject, "new object");

			allMenuObjects.Add(type, newObject);
			var objectsGroupedByDBId = newObject.Values.ToArray().GroupBy(x => x.DatabaseId);
			AddToIndex(objectsGroupedByDBId, type);

			return newObject;
		}

		/// <summary>
		/// Gets the dictionary for the given key.
		/// Creates the new dictionary when the key doesn't exist in the dictionary.
		/// </summary>
		/// <exception cref="ArgumentNullException">value factory produced null object</exception>
		public async ValueTask<Dictionary<int, Tobj>> GetOrAddAsync(Tt type, Func<Tt, Task<Dictionary<int, Tobj>>> valueFactory)
		{
			if (allMenuObjects.TryGetValue(type, out var objects))
				return objects;

			// The lookup and the add are separated by an await; two concurrent calls for the same
			// type can both run the factory, and the second Add throws.
			Dictionary<int, Tobj> newObject = await valueFactory(type);
			ArgumentNullException.ThrowIfNull(newObject, "new object");

			allMenuObjects.Add(type, newObject);
			var objectsGroupedByDBId = newObject.Values.ToArray().GroupBy(x => x.DatabaseId);
			AddToIndex(objectsGroupedByDBId, type);

			return newObject;
		}

		/// <summary>
		/// Gets the object with the given id from the dictionary of the given object type.
		/// Adds the new object when the id doesn't exist in that dictionary; returns default when the object type doesn't exist.
		/// </summary>
		/// <exception cref="ArgumentNullException">value factory produced null object</exception>
		public Tobj GetOrAddObject(Tt objectType, int id, Func<int, Tobj> valueFactory)
		{
			// Unlike GetOrAdd, an unknown type is not created; callers get default (null) and
			// valueFactory is not invoked.
			if (!allMenuObjects.TryGetValue(objectType, out var objects))
				return default;
			if (objects.TryGetValue(id, out Tobj value))
				return value;
			Tobj newObject = valueFactory(id);
			ArgumentNullException.ThrowIfNull(newObject, "new object");

			// The indexer overwrites, but reaching this line means the id was absent, so nothing
			// is replaced.
			objects[id] = newObject;
			if (!indexedByDB.ContainsKey(newObject.DatabaseId))
			{
				indexedByDB.Add(newObject.DatabaseId, new());
				// A fresh database entry gets a set holding just this object; the else branch
				// merges into an existing one.
				indexedByDB[newObject.DatabaseId].Add(objectType, new HashSet<Tobj>(new[] { newObject }));
			}
			else
			{
				if (!indexedByDB[newObject.DatabaseId].ContainsKey(objectType))
				{
					indexedByDB[newObject.DatabaseId].Add(objectType, new HashSet<Tobj>());
				}
				indexedByDB[newObject.DatabaseId][objectType].UnionWith(new Tobj[] { newObject });
			}

			return newObject;
		}

		/// <summary>
		/// Gets all the dictionaries for the provided index key.
		/// </summary>
		/// <returns>true when index has been found; otherwise false.</returns>
		public bool TryGetIndexed(int index, [MaybeNullWhen(false)] out Dictionary<Tt, HashSet<Tobj>> dict)
		{
			return indexedByDB.TryGetValue(index, out dict);
		}

		/// <summary>
		/// Gets all the the menu objects of the specified type that belongs to a database for the provided index key.
		/// </summary>
		/// <returns>true when index and object type has been found; otherwise false.</returns>
		public bool TryGetIndexedByType(int index, Tt type,
			[MaybeNullWhen(false)] out HashSet<Tobj> set)
		{
			if (indexedByDB.TryGetValue(index, out var typeDictionary) && typeDictionary.TryGetValue(type, out set))
				return true;
			set = null;
			return false;
		}

		/// <summary>
		/// Merges groups into existing sets with UnionWith so that adding more objects of one type
		/// to a database keeps those already indexed.
		/// </summary>
		private void AddToIndex(IEnumerable<IGrouping<int, Tobj>> objectsGroupedByDBId, Tt type)
		{
			foreach (var grouping in objectsGroupedByDBId)
			{
				if (!indexedByDB.ContainsKey(grouping.Key))
				{
					indexedByDB.Add(grouping.Key, new Dictionary<Tt, HashSet<Tobj>>());
					indexedByDB[grouping.Key].Add(type, grouping.ToHashSet());
				}
				else
				{
					if (!indexedByDB[grouping.Key].ContainsKey(type))
					{
						indexedByDB[grouping.Key].Add(type, new HashSet<Tobj>());
					}
					indexedByDB[grouping.Key][type].UnionWith(grouping.ToHashSet());
				}
			}
		}
	}
}
