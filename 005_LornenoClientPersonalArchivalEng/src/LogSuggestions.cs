/*
 * Stores LogSuggestion entries in a CollectionBase list and persists them as UTF-16 XML through
 * XmlSerializer. Load(path) returns a new collection read from the file. When the file is missing,
 * Load writes an empty one there first. Save(path) writes this instance and retries once on
 * IOException. Lookup works by position or by the LogEntryID that LogSuggestion inherits from
 * LogEntry, and Remove matches on that ID. The typed Add method and the int indexer are what
 * XmlSerializer uses to handle the items.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Summary description for LogSuggestions.
    /// </summary>
    /// 
    [Serializable]
    public class LogSuggestions : CollectionBase
    {
        /// <summary>
        /// Set only while Save is making its single retry, so an IOException inside that retry is
        /// rethrown instead of looping. Excluded from binary serialization.
        /// </summary>
        [NonSerialized]
        private bool _bIsSaveRetrying = false;

        #region Public Methods

        public void Load(Hashtable htLogSuggestions)
        {
        }

        /// <summary>
        /// Gives back a new collection and does not modify this one, so use the returned object.
        /// When the file does not exist, it is created containing an empty collection, and that
        /// empty collection is returned.
        /// </summary>
        public LogSuggestions Load(string path)
        {
            try
            {
                FileInfo objFileInfo = new FileInfo(path);
                LogSuggestions objLogSuggestions = new LogSuggestions();

                if (objFileInfo.Exists == true)
                {
                    //read object from file
                    FileStream fs = new FileStream(path, System.IO.FileMode.Open);

                    XmlSerializer s = new XmlSerializer(typeof(LogSuggestions));

                    // Mismatched XML makes Deserialize throw InvalidOperationException, which the
                    // general catch rethrows.
                    objLogSuggestions = (LogSuggestions) s.Deserialize(fs);

                    fs.Close();
                }
                else
                {
                    //write blank data
                    XmlTextWriter fs = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                    XmlSerializer s = new XmlSerializer(typeof(LogSuggestions));

                    // Leaves an empty root element on disk so later loads succeed.
                    s.Serialize(fs, objLogSuggestions);

                    fs.Flush();
                    fs.Close();
                }

                return objLogSuggestions;
            }
            catch (IOException err)
            {
                throw err;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public Hashtable Export()
        {
            Hashtable htLogSuggestions = new Hashtable();

            return htLogSuggestions;
        }

        /// <summary>
        /// Any failure from the list goes to the console only.
        /// </summary>
        public void Add(LogSuggestion objLogSuggestion)
        {
            try
            {
                this.List.Add(objLogSuggestion);
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// An index outside 0 to Count throws inside, and the error is only printed. An index equal
        /// to Count appends.
        /// </summary>
        public void Insert(int index, LogSuggestion objLogSuggestion)
        {
            try
            {
                this.List.Insert(index, objLogSuggestion);
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// Checks all entries and records the last index whose LogEntryID matches, then removes
        /// just that entry. For IDs [P, Q, P], removing P removes index 2. No match leaves the list
        /// as is. A null argument throws once the loop runs.
        /// </summary>
        public void Remove(LogSuggestion objLogSuggestion)
        {
            try
            {
                LogSuggestion objTmpLogSuggestion = new LogSuggestion();
                bool boolIsFound = false;
                int sign = 0;

                //find index
                for (int i = 0; i <= this.Count - 1; i++)
                {
                    if (((LogSuggestion)this.List[i]).LogEntryID == objLogSuggestion.LogEntryID)
                    {
                        sign = i;
                        boolIsFound = true;
                    }
                }

                if (boolIsFound == true)
                {
                    this.List.RemoveAt(sign);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public int GetCount()
        {
            return this.List.Count;
        }

        public void Append(LogSuggestions objLogSuggestionsSource)
        {
        }

        /// <summary>
        /// Creates or overwrites path with this collection in UTF-16 XML.
        /// </summary>
        public void Save(string path)
        {
            try
            {
                XmlTextWriter fs = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                XmlSerializer s = new XmlSerializer(typeof(LogSuggestions));

                s.Serialize(fs, this);

                fs.Flush();
                fs.Close();
            }
            catch (IOException err)
            {
                //Now trying to save again
                if (_bIsSaveRetrying == false)
                {
                    // Set before the recursive call and reset in finally, so it is false
                    // afterwards in every case. A second IOException escapes to the caller.
                    _bIsSaveRetrying = true;
                    try
                    {
                        this.Save(path);
                    }
                    finally
                    {
                        _bIsSaveRetrying = false;
                    }

                    // Only reached when the second attempt worked.
                    return;
                }

                throw err;
            }
            catch (Exception err)
            {
                throw err;
            }

        }
        #endregion

        #region Properties
        /// <summary>
        /// A new enumerator is made per read, so this always returns the first entry, or null when
        /// the list is empty.
        /// </summary>
        public object Current
        {
            get
            {
                IEnumerator objEnumerator = InnerList.GetEnumerator();
                return objEnumerator.MoveNext() ? objEnumerator.Current : null;
                ;

            }
        }
        #endregion

        #region Indexers
        /// <summary>
        /// Index must be in 0 to Count-1, or either accessor throws ArgumentOutOfRangeException.
        /// </summary>
        public LogSuggestion this[int Index]
        {
            get
            {
                return (LogSuggestion)this.List[Index];
            }
            set
            {
                this.List[Index] = value;
            }
        }

        // Returns null if the ID not found.
        public LogSuggestion this[string ID]
        {
            // First entry whose LogEntryID equals ID, compared as string values.
            get
            {
                foreach (LogSuggestion l in this)
                {
                    if (l.LogEntryID == ID)
                        return l;
                }

                return null;
            }
            // Every entry carrying that ID is replaced. When none matches, the list is unchanged
            // and value is dropped.
            set
            {
                for (int i = 0; i <= this.List.Count - 1; i++)
                {
                    if (((LogSuggestion)this.List[i]).LogEntryID == ID)
                    {
                        this.List[i] = value;
                    }
                }
            }
        }
        #endregion

    }
}
