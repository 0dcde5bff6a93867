/*
 * Stores IncrementalRecurrencePattern objects in an ordered CollectionBase list and keeps them as
 * one UTF-16 XML document. Entries are reached by position or by IncrementalRecurrencePatternID.
 * Load(string) returns a separate collection read from the file, first creating the file with an
 * empty collection when it is absent. Save overwrites the file from this instance through
 * WriteToPath. Reading and writing both use XmlSerializer on this collection type.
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
	/// Summary description for IncrementalRecurrencePatterns.
	/// </summary>
	[Serializable()]
	public class IncrementalRecurrencePatterns : System.Collections.CollectionBase,IEnumerable
	{

		public IncrementalRecurrencePattern this[int Index] 
		{ 
			get 
			{
				return (IncrementalRecurrencePattern )List[Index] ; 
			}
			set 
			{
				List[Index] = value ;
			}
		}
		/// <summary>
		/// The getter returns the first entry whose ID equals the given string, or null. The setter
		/// overwrites every matching entry and ignores IDs that are not present.
		/// </summary>
		public IncrementalRecurrencePattern this[string ID] 
		{ 
			get 
			{
				foreach (IncrementalRecurrencePattern objIncrementalRecurrencePattern in this)
				{
					if (objIncrementalRecurrencePattern.IncrementalRecurrencePatternID == ID)
					{
						return objIncrementalRecurrencePattern ;
					}
				} 
				return null ;
			}
			set 
			{
				for( int i = 0 ; i <= List.Count - 1 ; i++) 
				{
					if( ((IncrementalRecurrencePattern) List[i]).IncrementalRecurrencePatternID == ID) 
					{
						List[i] = value ;
					}
				} 
			}
		}

		public void Load(Hashtable htIncrementalRecurrencePatterns)
		{
			
		}

		/// <summary>
		/// Creates and returns a new collection and leaves this one untouched. Exceptions are
		/// rethrown, so a malformed file reaches the caller as the InvalidOperationException that
		/// XmlSerializer.Deserialize raises.
		/// </summary>
		public IncrementalRecurrencePatterns Load(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path) ;
				IncrementalRecurrencePatterns objIncrementalRecurrencePatterns  = new IncrementalRecurrencePatterns() ;
				if (fi.Exists)
				{
					FileStream fs = new FileStream(path, System.IO.FileMode.Open); 
					XmlSerializer xmls = new XmlSerializer(typeof(IncrementalRecurrencePatterns)); 
					objIncrementalRecurrencePatterns = (IncrementalRecurrencePatterns) xmls.Deserialize(fs);
					fs.Close(); 
				}
				else
				{
					// The missing file is created here holding an empty collection, so the next
					// Load on this path takes the read branch.
					XmlTextWriter tw = new XmlTextWriter(path, Encoding.Unicode);
					XmlSerializer xmls = new XmlSerializer(typeof(IncrementalRecurrencePatterns));
					xmls.Serialize(tw, objIncrementalRecurrencePatterns);
					tw.Flush();
					tw.Close();
				}
				return objIncrementalRecurrencePatterns ;
			} 
			catch(IOException ioexp)
			{
				throw ioexp;
			}
			catch(System.Exception exp)
			{
				throw exp;
			}
		}

		public Hashtable Export()
		{
			return new Hashtable() ;
		}

		/// <summary>
		/// XmlSerializer needs this Add and the int indexer to rebuild the list during Load.
		/// </summary>
		public void Add(IncrementalRecurrencePattern objIncrementalRecurrencePattern)
		{
			List.Add(objIncrementalRecurrencePattern) ;
		}

		public void Insert(int index, IncrementalRecurrencePattern objIncrementalRecurrencePattern) 
		{
			List.Insert(index, objIncrementalRecurrencePattern) ;
		}

		/// <summary>
		/// Matches on IncrementalRecurrencePatternID. Every entry is checked and the last matching
		/// position wins, so at most one entry is removed per call. Example: with IDs A, B, A and
		/// argument A, index 2 is removed, leaving A, B.
		/// </summary>
		public void Remove(IncrementalRecurrencePattern objIncrementalRecurrencePattern) 
		{
			IncrementalRecurrencePattern objIncrementalrecurrencePattern= new IncrementalRecurrencePattern() ;
			bool found =false;
			int index=0;
			for(int i = 0 ; i <= Count - 1 ; i++)
			{
				if( ((IncrementalRecurrencePattern) List[i]).IncrementalRecurrencePatternID == objIncrementalRecurrencePattern.IncrementalRecurrencePatternID)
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

	

		
		public int GetCount() 
		{
			return List.Count;
		}


		public void Append(IncrementalRecurrencePatterns objIncrementalRecurrencePatternsSource)
		{
			
		}

		/// <summary>
		/// Overwrites the file in UTF-16. After an IOException the write is tried once more; if
		/// that fails too, the first exception is rethrown.
		/// </summary>
		public void Save(string path) 
		{
			try
			{
				WriteToPath(path) ;
			}
			catch (IOException exp)
			{
				// One more attempt is made; if it fails too, the first exception is rethrown.
				try
				{
					WriteToPath(path) ;
					return ;
				}
				catch (IOException)
				{
				}
				throw exp ;
			}
		}

		/// <summary>
		/// Opening the XmlTextWriter on path creates the file or truncates an existing one before
		/// serialization starts.
		/// </summary>
		private void WriteToPath(string path)
		{
			XmlTextWriter tw = new XmlTextWriter(path, Encoding.Unicode) ;
			XmlSerializer xmls = new XmlSerializer(typeof(IncrementalRecurrencePatterns)) ;
			xmls.Serialize(tw, this) ;
			tw.Flush() ;
			tw.Close() ;
		}


		/// <summary>
		/// The first pattern, or null when the collection is empty.
		/// </summary>
		public object Current
		{ 
			// Each read builds a new enumerator, so this is always the first entry, or null when
			// empty, never a moving cursor.
			get 
			{
				IEnumerator objEnumerator = InnerList.GetEnumerator();
				return objEnumerator.MoveNext() ? objEnumerator.Current : null ;
			}

		}

	}
}
