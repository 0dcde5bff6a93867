/*
 * Keeps an ordered list of ExclusionLocation objects on top of CollectionBase and stores it as one
 * UTF-16 XML file. Items are found by list position or by ExclusionLocationID, while Contains
 * matches on Path instead. Load(string) reads a whole collection from the file; when the file is
 * missing, it writes an empty collection there and returns that. Save writes the current items
 * back through WriteToPath. Both directions run XmlSerializer on this collection type, so a file
 * written by one can be read by the other.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;
using System.IO;
using System.Text;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Summary description for ExclusionLocations.
	/// </summary>
	[Serializable()]
	public class ExclusionLocations : System.Collections.CollectionBase,IEnumerable
	{

		/// <summary>
		/// Access by position; an index outside 0..Count-1 throws ArgumentOutOfRangeException from
		/// the underlying list.
		/// </summary>
		public ExclusionLocation this[int Index] 
		{ 
			get 
			{
				return (ExclusionLocation )List[Index] ; 
			}
			set 
			{
				List[Index] = value ;
			}
		}
		/// <summary>
		/// Looks up by ExclusionLocationID using string equality. The getter returns the first
		/// match or null. The setter replaces every entry whose ID matches and does nothing when
		/// none does.
		/// </summary>
		public ExclusionLocation this[string ID] 
		{ 
			get 
			{
				foreach (ExclusionLocation objExclusionLocation in this)
				{
					if (objExclusionLocation.ExclusionLocationID == ID)
					{
						return objExclusionLocation ;
					}
				} 
				return null ;
			}
			set 
			{
				for( int i = 0 ; i <= List.Count - 1 ; i++) 
				{
					if( ((ExclusionLocation) List[i]).ExclusionLocationID == ID) 
					{
						List[i] = value ;
					}
				} 
			}
		}

		public void Load(Hashtable htExclusionLocations)
		{
			
		}

		/// <summary>
		/// Returns a new collection rather than filling this one, so callers must use the result.
		/// Example: for a path with no file, an empty collection is serialized to that path and
		/// returned with Count 0; a later call on the same path reads that file back.
		/// </summary>
		public ExclusionLocations Load(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path) ;
				ExclusionLocations objExclusionLocations = new ExclusionLocations() ;
				if (fi.Exists)
				{
					FileStream fs = new FileStream(path, System.IO.FileMode.Open); 
					XmlSerializer xmls = new XmlSerializer(typeof(ExclusionLocations)); 
					objExclusionLocations = (ExclusionLocations) xmls.Deserialize(fs); 
					fs.Close(); 
				}
				else
				{
					// Creates the file at path with an empty collection in it.
					XmlTextWriter tw = new XmlTextWriter(path, System.Text.Encoding.Unicode);
					XmlSerializer xmls = new XmlSerializer(typeof(ExclusionLocations));
					xmls.Serialize(tw, objExclusionLocations);
					tw.Flush();
					tw.Close();
				}
				return objExclusionLocations ;
			}
			catch(IOException ioexp)
			{
				throw ioexp;
			}
		}

		public Hashtable Export()
		{
			return new Hashtable() ;
		}

		/// <summary>
		/// XmlSerializer calls this public Add, together with the int indexer, to rebuild the list
		/// when Load deserializes. Its parameter type must therefore stay the item type.
		/// </summary>
		public void Add(ExclusionLocation objExclusionLocation)
		{
			List.Add(objExclusionLocation) ;
		}

		public void Insert(int index, ExclusionLocation objExclusionLocation) 
		{
			List.Insert(index, objExclusionLocation) ;
		}

		/// <summary>
		/// Matches by ExclusionLocationID, not by reference. The loop scans the whole list and
		/// keeps the last matching position. With duplicate IDs, only the last such entry is
		/// removed; with no match, the list is unchanged.
		/// </summary>
		public void Remove(ExclusionLocation objExclusionLocation) 
		{
			ExclusionLocation objexclusionLocation = new ExclusionLocation() ;
			bool found =false;
			int index=0;
			for(int i = 0 ; i <= Count - 1 ; i++)
			{
				if( ((ExclusionLocation) List[i]).ExclusionLocationID == objExclusionLocation.ExclusionLocationID)
				{
					index = i ;
					found = true ;
				}

			}
			if (found)
			{
				List.RemoveAt(index) ;
			}
		}

	
		/// <summary>
		/// Compares Path with string ==, which is ordinal and case-sensitive. Two locations whose
		/// paths differ only in letter case therefore count as different. Remove and the string
		/// indexer match on ExclusionLocationID instead.
		/// </summary>
		public bool Contains(ExclusionLocation objExclusionLocation)
		{
			
			for (int i=0; i<List.Count; i++)
			{
				ExclusionLocation objLocation = (ExclusionLocation)List[i] ;
				if (objLocation.Path == objExclusionLocation.Path)
				{
					return true ;
				}
			}
			return false ;
		}

		
		/// <summary>
		/// Same value as the inherited Count property.
		/// </summary>
		public int GetCount() 
		{
			return List.Count;
		}


		public void Append(ExclusionLocations objExclusionLocationsSource)
		{
			
		}

		/// <summary>
		/// Any existing file at path is replaced with this collection's items.
		/// </summary>
		public void Save(string path) 
		{
			try
			{
				WriteToPath(path) ;
			}
			catch (IOException ioexp)
			{
				// The retry writes the same path once more; if that fails too, whatever the first
				// attempt raised is rethrown.
				try
				{
					WriteToPath(path) ;
					return ;
				}
				catch (IOException)
				{
				}
				throw ioexp ;
			}
		}

		/// <summary>
		/// Serializes this instance as a whole. Creating the XmlTextWriter on path creates the file
		/// or truncates an existing one before any XML is written.
		/// </summary>
		private void WriteToPath(string path)
		{
			XmlTextWriter tw = new XmlTextWriter(path,System.Text.Encoding.Unicode) ;
			XmlSerializer xmls = new XmlSerializer(typeof(ExclusionLocations)) ;
			xmls.Serialize(tw, this) ;
			tw.Flush() ;
			tw.Close() ;
		}


		/// <summary>
		/// The first location, or null when the collection is empty.
		/// </summary>
		public object Current
		{ 
			// A new enumerator is taken on every read, so repeated reads return the same first
			// item; it never advances.
			get 
			{
				IEnumerator objEnumerator = InnerList.GetEnumerator();
				return objEnumerator.MoveNext() ? objEnumerator.Current : null ;
			}

		}

		/// <summary>
		/// Returns ExclusionLocations Array from ExclusionLocations Collection
		/// </summary>
		public ExclusionLocation[] ToArray()
		{
			// InnerList holds object references, so each element is cast into a new typed array of
			// the same length.
			object[] objArray = InnerList.ToArray() ;
			ExclusionLocation[] objExclusionLocationArray = new ExclusionLocation[objArray.Length] ;
			for(int i =0; i< objArray.Length ; i++)
			{
				objExclusionLocationArray[i] = (ExclusionLocation) objArray[i] ;
			}

			return objExclusionLocationArray ;
		}

		/// <summary>
		/// Copies Locations Paths in the string Array
		/// </summary>
		public void CopyTo(string[] arrLocations)
		{
			// arrLocations must have at least Count slots, because writing starts at index 0.
			// Example: with 3 items and a 2-slot array, two paths are copied and i = 2 throws
			// IndexOutOfRangeException.
			object[] objArray = InnerList.ToArray() ;
			for(int i =0; i< objArray.Length ; i++)
			{
				arrLocations[i] = ((ExclusionLocation) objArray[i]).Path ;
			}

		}



	}
}
