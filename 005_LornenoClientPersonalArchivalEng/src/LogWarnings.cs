/*
 * Keeps LogWarning entries in a CollectionBase list and saves the list as UTF-16 XML via
 * XmlSerializer. Load(path) returns a freshly deserialized collection. If the file is not there,
 * Load first creates it holding an empty collection. Save(path) writes this instance and makes one
 * more attempt after an IOException. Entries are found by index or by the LogEntryID inherited
 * from LogEntry, which Remove also matches on. XmlSerializer depends on the typed Add method and
 * the int indexer.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Summary description for LogWarnings.
    /// </summary>
    /// 
    [Serializable]
    public class LogWarnings : CollectionBase
    {
        /// <summary>
        /// True only during Save's retry, so a second IOException is rethrown rather than starting
        /// another attempt. Not part of binary serialization.
        /// </summary>
        [NonSerialized]
        private bool _bIsSaveRetrying = false;

        #region Public Methods

        public void Load(Hashtable htLogWarnings)
        {
        }

        /// <summary>
        /// The result is a new object, and this instance is not touched. A missing file is created
        /// with an empty collection, and that empty collection is returned.
        /// </summary>
        public LogWarnings Load(string path)
        {
            try
            {
                FileInfo objFileInfo = new FileInfo(path);
                LogWarnings objLogWarnings = new LogWarnings();

                if (objFileInfo.Exists == true)
                {
                    //read object from file
                    FileStream fs = new FileStream(path, System.IO.FileMode.Open);

                    XmlSerializer s = new XmlSerializer(typeof(LogWarnings));

                    // Deserialize throws InvalidOperationException when the XML does not fit this
                    // type, and the general catch passes it on.
                    objLogWarnings = (LogWarnings)s.Deserialize(fs);

                    fs.Close();
                }
                else
                {
                    //write blank data
                    XmlTextWriter fs = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                    XmlSerializer s = new XmlSerializer(typeof(LogWarnings));

                    // Writes an empty root element so later loads can read the file.
                    s.Serialize(fs, objLogWarnings);

                    fs.Flush();
                    fs.Close();
                }

                return objLogWarnings;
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
            Hashtable htLogWarnings = new Hashtable();

            return htLogWarnings;
        }

        /// <summary>
        /// Exceptions from the list are printed to the console and not rethrown.
        /// </summary>
        public void Add(LogWarning objLogWarning)
        {
            try
            {
                this.List.Add(objLogWarning);
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// An index below zero or above Count throws inside, and the error is only printed. Count
        /// itself appends.
        /// </summary>
        public void Insert(int index, LogWarning objLogWarning)
        {
            try
            {
                this.List.Insert(index, objLogWarning);
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
            }
        }

        /// <summary>
        /// Finds the last entry whose LogEntryID matches and removes only it. IDs [W, V, W] with W
        /// removed lose index 2. With no match nothing happens. A null argument throws when the
        /// list is not empty.
        /// </summary>
        public void Remove(LogWarning objLogWarning)
        {
            try
            {
                LogWarning objTmpLogWarning = new LogWarning();
                bool boolIsFound = false;
                int sign = 0;

                //find index
                for (int i = 0; i <= this.Count - 1; i++)
                {
                    if (((LogWarning)this.List[i]).LogEntryID == objLogWarning.LogEntryID)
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

        public void Append(LogWarnings objLogWarningsSource)
        {
        }

        /// <summary>
        /// Creates or overwrites the file with this collection as UTF-16 XML.
        /// </summary>
        public void Save(string path)
        {
            try
            {
                XmlTextWriter fs = new XmlTextWriter(path, System.Text.Encoding.Unicode);

                XmlSerializer s = new XmlSerializer(typeof(LogWarnings));

                s.Serialize(fs, this);

                fs.Flush();
                fs.Close();
            }
            catch (IOException err)
            {
                //Now trying to save again
                if (_bIsSaveRetrying == false)
                {
                    // Raised before recursing and cleared in finally whatever the outcome. An
                    // IOException from the retry leaves this method.
                    _bIsSaveRetrying = true;
                    try
                    {
                        this.Save(path);
                    }
                    finally
                    {
                        _bIsSaveRetrying = false;
                    }

                    // Reached only if the retry succeeded.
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
        /// Uses a new enumerator every time, so it returns the first entry, or null when empty.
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
        /// Either accessor throws ArgumentOutOfRangeException for an Index outside 0 to Count-1.
        /// </summary>
        public LogWarning this[int Index]
        {
            get
            {
                return (LogWarning)this.List[Index];
            }
            set
            {
                this.List[Index] = value;
            }
        }

        // Returns null if the ID not found.
        public LogWarning this[string ID]
        {
            // Returns the first match on LogEntryID by string value.
            get
            {
                foreach (LogWarning l in this)
                {
                    if (l.LogEntryID == ID)
                        return l;
                }

                return null;
            }
            // Replaces all entries with that ID. No match means no change.
            set
            {
                for (int i = 0; i <= this.List.Count - 1; i++)
                {
                    if (((LogWarning)this.List[i]).LogEntryID == ID)
                    {
                        this.List[i] = value;
                    }
                }
            }
        }
        #endregion

    }
}
