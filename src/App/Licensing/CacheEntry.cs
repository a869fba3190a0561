/*
 * Holds a cache key with its creation and expiry times, fixed at construction, plus a key-value
 * table that Data creates only on first request.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace App.Licensing {
	class CacheEntry {
		internal CacheEntry(string cacheKey, DateTime createdAt, DateTime expiresAt) {
			this.cacheKey = cacheKey;
			this.createdAt = createdAt;
			this.expiresAt = expiresAt;
		}
		public String Name {
			get { 
				return cachedName; 
			}
		}
		
		public DateTime Created {
			get { 
				return createdAt; 
			}
		}
		public DateTime Expires {
			get { 
				return expiresAt; 
			}
		}
		
		public String Key {
			get { 
				return cacheKey; 
			}
		}
		
		public IDictionary Data {
			get {
				if (dataTable == null)
					dataTable = 
						new Hashtable ();
				return dataTable;
			}
		}
		
		/// <summary>
		/// Reads the field directly instead of going through Data, so the check never creates the
		/// table; it is false when the table is null or empty.
		/// </summary>
		internal Boolean HasData {
			get { 
				return (dataTable != null ?
						dataTable.Count > 0 :
						false); 
			}
		}

		internal String cachedName;
		internal DateTime createdAt;
		internal DateTime expiresAt;
		internal String cacheKey;
		internal Hashtable dataTable;
	}
}
