/*
 * Holds LogError objects in an ordered CollectionBase list and keeps them as one UTF-16 XML file.
 * Items are found by position or by the LogEntryID they inherit from LogEntry. Add and Insert
 * swallow exceptions after printing the message to the console, while Remove, Load and Save pass
 * them on. Load(string) returns a different collection, creating the file with an empty list when
 * none exists. Save overwrites the file through WriteToPath.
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
	/// Summary description for LogErrors.
	/// </summary>
	[Serializable()]
	public class LogErrors :System.Collections.CollectionBase,IEnumerable
	{
		public LogError this[int Index] 
		{ 
			get 
			{
				return (LogError) List[Index] ; 
			}
			set 
			{
				List[Index] = value ;
			}
		}

		/// <summary>
		/// Searches by LogEntryID. The getter gives the first match or null, and the setter
		/// replaces each match.
		/// </summary>
		public LogError this[string ID] 
		{ 
			get 
			{
				foreach (LogError objLogError in this)
				{
					if (objLogError.LogEntryID == ID)
					{
						return objLogError ;
					}
				} 
				return null ;
			}
			set
			{
				for( int i = 0 ; i <= List.Count - 1 ; i++) 
				{
					if( ((LogError) List[i]).LogEntryID == ID) 
					{
						List[i] = value ;
					}
				} 
			}
		}
		
		public void Load(Hashtable htLogErrors)
		{
			
		}

		/// <summary>
		/// Returns a new LogErrors and leaves this one unchanged. A missing file is created holding
		/// an empty list.
		/// </summary>
		public LogErrors Load(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path) ;
				LogErrors objLogErrors  = new LogErrors() ;
				if (fi.Exists)
				{
					FileStream fs = new FileStream(path, System.IO.FileMode.Open); 
					XmlSerializer xmls = new XmlSerializer(typeof(LogErrors)); 
					objLogErrors = (LogErrors) xmls.Deserialize(fs); 
					fs.Close(); 
				}
                else
                {
                    XmlTextWriter tw = new XmlTextWriter(path, Encoding.Unicode);
                    XmlSerializer xmls = new XmlSerializer(typeof(LogErrors));  
                    xmls.Serialize(tw, objLogErrors);
                    tw.Flush();
                    tw.Close();
                }
				return objLogErrors ;
				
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
		/// XmlSerializer also uses this method while Load rebuilds the list, so failures there are
		/// printed instead of thrown.
		/// </summary>
		public void Add(LogError objLogError)
		{
			try
			{
				List.Add(objLogError) ;
			}
			catch(System.Exception exp)
			{
				Console.WriteLine(exp.Message) ;
			}
 	
		}

		public void Insert(int index, LogError objLogError) 
		{
			try
			{
				List.Insert(index, objLogError) ;
			}
			catch(System.Exception exp)
			{
				Console.WriteLine(exp.Message) ;
			}
		}

		/// <summary>
		/// Matches on LogEntryID and removes only the last matching position; no match leaves the
		/// list as it was. Example: with IDs x, y, x and argument x, index 2 is removed.
		/// </summary>
		public void Remove(LogError objLogError) 
		{
			try 
			{
				LogError objlogError= new LogError() ;
				bool found =false;
				int index=0;
				for(int i = 0 ; i <= Count - 1 ; i++)
				{
					if( ((LogError) List[i]).LogEntryID == objLogError.LogEntryID)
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


		public void Append(LogErrors objLogErrorsSource)
		{
			
		}

		/// <summary>
		/// Writes UTF-16 XML. An IOException causes one retry; if that fails too, the first
		/// exception is rethrown.
		/// </summary>
		public void Save(string path) 
		{
			try
			{
				WriteToPath(path) ;
			}
			catch (IOException ioexp)
			{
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
			catch(System.Exception exp)
			{
				// Non-IO exceptions, such as the InvalidOperationException that XmlSerializer
				// raises, skip the retry and go straight to the caller.
				throw exp;
			}

		}

		/// <summary>
		/// Creating the XmlTextWriter on path replaces any existing file before serialization
		/// starts.
		/// </summary>
		private void WriteToPath(string path)
		{
			XmlTextWriter tw = new XmlTextWriter(path,Encoding.Unicode) ;
			XmlSerializer xmls = new XmlSerializer(typeof(LogErrors)) ;
			xmls.Serialize(tw, this) ;
			tw.Flush() ;
			tw.Close() ;
		}


		/// <summary>
		/// A fresh enumerator is taken on each read, so this is always the first item, or null when
		/// empty.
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
