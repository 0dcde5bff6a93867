/*
 * Keeps LogEntry objects in an ordered CollectionBase list and loads or saves them as a single
 * UTF-16 XML file. Entries are addressed by position or by LogEntryID. Add and Insert catch any
 * exception and only print its message to the console, so a failed insert never reaches the
 * caller. Remove, Load and Save rethrow. Load(string) returns a separate collection, creating the
 * file with an empty list when it does not exist.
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
	/// Summary description for LogEntries.
	/// </summary>
	[Serializable()]
	public class LogEntries :System.Collections.CollectionBase,IEnumerable
	{
		public LogEntry this[int Index] 
		{ 
			get 
			{
				return (LogEntry) List[Index] ; 
			}
			set 
			{
				List[Index] = value ;
			}
		}

		/// <summary>
		/// The getter returns the first entry with a matching LogEntryID, or null. The setter
		/// replaces all matches and does nothing when there are none.
		/// </summary>
		public LogEntry this[string ID] 
		{ 
			get 
			{
				foreach (LogEntry objLogEntry in this)
				{
					if (objLogEntry.LogEntryID == ID)
					{
						return objLogEntry ;
					}
				} 
				return null ;
			}
			set
			{
				for( int i = 0 ; i <= List.Count - 1 ; i++) 
				{
					if( ((LogEntry) List[i]).LogEntryID == ID) 
					{
						List[i] = value ;
					}
				} 
			}
		}
		
		public void Load(Hashtable htLogEntries)
		{
			
		}

		/// <summary>
		/// The result is a new LogEntries, not this instance. Example: on a path with no file, the
		/// call creates that file holding an empty list and returns a collection with Count 0.
		/// </summary>
		public LogEntries Load(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path) ;
				LogEntries objLogEntries  = new LogEntries() ;
				if (fi.Exists)
				{
					FileStream fs = new FileStream(path, System.IO.FileMode.Open); 
					XmlSerializer xmls = new XmlSerializer(typeof(LogEntries)); 
					objLogEntries = (LogEntries) xmls.Deserialize(fs); 
					fs.Close(); 
				}
                else
                {
                    XmlTextWriter tw = new XmlTextWriter(path, Encoding.Unicode);
                    XmlSerializer xmls = new XmlSerializer(typeof(LogEntries));  
                    xmls.Serialize(tw, objLogEntries);
                    tw.Flush();
                    tw.Close();
                }
				return objLogEntries ;
				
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
		/// XmlSerializer also calls this Add while Load rebuilds the list, so an error there is
		/// printed rather than stopping deserialization. Either way, the item is then not in the
		/// list.
		/// </summary>
		public void Add(LogEntry objLogEntry)
		{
			try
			{
				List.Add(objLogEntry) ;
			}
			catch(System.Exception exp)
			{
				Console.WriteLine(exp.Message) ;
			}
 	
		}

		/// <summary>
		/// An index outside 0..Count is caught and printed, and the list stays unchanged.
		/// </summary>
		public void Insert(int index, LogEntry objLogEntry) 
		{
			try
			{
				List.Insert(index, objLogEntry) ;
			}
			catch(System.Exception exp)
			{
				Console.WriteLine(exp.Message) ;
			}
		}

		/// <summary>
		/// Matches by LogEntryID and removes the last matching position. Nothing happens when no
		/// entry matches.
		/// </summary>
		public void Remove(LogEntry objLogEntry) 
		{
			try 
			{
				LogEntry objlogEntry= new LogEntry() ;
				bool found =false;
				int index=0;
				for(int i = 0 ; i <= Count - 1 ; i++)
				{
					if( ((LogEntry) List[i]).LogEntryID == objLogEntry.LogEntryID)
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
			catch(System.Exception exp)
			{
				throw exp ;
			}
		}

	

		
		public int GetCount() 
		{
			return List.Count;
		}


		public void Append(LogEntries objLogEntriesSource)
		{
			
		}

		/// <summary>
		/// One retry after an IOException, whose own IOException is not caught; other
		/// exceptions are rethrown with their stack trace reset.
		/// </summary>
		public void Save(string path) 
		{
			try
			{
				WriteToPath(path) ;
			}
			catch (IOException)
			{
				WriteToPath(path) ;
			}
			catch(System.Exception exp)
			{
				throw exp;
			}

		}

		/// <summary>
		/// The finally block closes the writer, releasing the file, even when serialization throws.
		/// This lets Save's retry reopen the same path.
		/// </summary>
		private void WriteToPath(string path)
		{
			XmlTextWriter tw = new XmlTextWriter(path,Encoding.Unicode) ;
			try
			{
				XmlSerializer xmls = new XmlSerializer(typeof(LogEntries)) ;
				xmls.Serialize(tw, this) ;
				tw.Flush() ;
			}
			finally
			{
				tw.Close() ;
			}
		}


		/// <summary>
		/// Returns the first entry, or null when empty; a new enumerator is taken on every read.
		/// </summary>
		public object Current
		{ 
			get 
			{
				IEnumerator objEnumerator = InnerList.GetEnumerator();
				return objEnumerator.MoveNext() ? objEnumerator.Current : null ;
			}

		}
	}
}
