using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    /// <summary>
    /// Represents a collection of the Source locations.
    /// </summary>
    [Serializable]
    public class SourceLocations : System.Collections.CollectionBase, System.Collections.IEnumerable
    {
        // Override the default Indexer.
        public SourceLocation this[int Index]
        {
            get
            {
                return (SourceLocation)List[Index];
            }
            set
            {
                List[Index] = value;
            }
        }

        /// <summary>
        /// Linear search; the first match wins, and null comes back when no ID matches.
        /// </summary>
        public SourceLocation this[string ID]
        {
            get
            {
                foreach (SourceLocation item in this)
                {
                    if (item.SourceLocationID == ID)
                    {
                        return item;

                    }
                }
                return null;
            }
            set
            {
                // The setter replaces every entry with a matching ID, not just the first; when
                // none matches, nothing is added.
                for (int i = 0; i <= this.List.Count - 1; i++)
                {
                    if (((SourceLocation)List[i]).SourceLocationID == ID)
                    {
                        List[i] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing; the hashtable is ignored.
        /// </summary>
        public void Load(Hashtable htSourceLocations)
        {

        }

        /// <summary>
        /// Loads the locations from the file at the specified path, or creates the file if it does not exist
        /// </summary>
        /// <param name="path"> Path of the location to load</param>
        public SourceLocations Load(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                SourceLocations slocation = new SourceLocations();

                if (fi.Exists == true)
                {
                    FileStream fstream = new FileStream(path, FileMode.Open);
                    XmlSerializer serializer = new XmlSerializer(typeof(SourceLocations));
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are refused and external resolution is switched off, so the file cannot
                    // pull in outside entities while deserializing.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    XmlReader reader = XmlReader.Create(fstream, settings);
                    slocation = (SourceLocations)serializer.Deserialize(reader);
                    // The stream is closed only on success; an exception during Deserialize leaves
                    // it open.
                    fstream.Close();
                }
                else
                {
                    // A missing file is created holding an empty serialized collection in UTF-16,
                    // so the next Load finds and reads it.
                    XmlTextWriter myXmlTextWriter = new XmlTextWriter(path, Encoding.Unicode);
                    XmlSerializer serializer = new XmlSerializer(typeof(SourceLocations));
                    serializer.Serialize(myXmlTextWriter, slocation);
                    myXmlTextWriter.Flush();
                    myXmlTextWriter.Close();
                }
                return slocation;
            }
            catch (IOException ioExcep)
            {
                // Both catch blocks rethrow through `throw e`, which resets the stack trace to
                // this method.
                throw (ioExcep);
            }
            catch (Exception execp)
            {
                throw (execp);
            }
        }

        /// <summary>
        /// Returns a new, empty hashtable.
        /// </summary>
        public Hashtable Export()
        {
            return new Hashtable();
        }

        /// <summary>
        /// Adds a Source Location to the collection.
        /// </summary>
        /// <param name="objSourceLocation"> source location to be added to the collection</param>
        public void Add(SourceLocation objSourceLocation)
        {
            try
            {
                // Exceptions are written to the console and swallowed, so the caller sees no
                // failure.
                this.List.Add(objSourceLocation);


            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }

        }

        /// <summary>
        /// Inserts a Source Location in the collection.
        /// </summary>
        /// <param name="Index">Index at which source location to be inserted </param>
        /// <param name="objSourceLocation">Source Location to be inserted.</param>
        public void Insert(int index, SourceLocation objSourceLocation)
        {
            try
            {
                this.List.Insert(index, objSourceLocation);
            }
            catch (Exception excep)
            {
                Console.WriteLine(excep.Message);
            }
        }

        /// <summary>
        /// Removes a given Source Location from the Collection.
        /// </summary>
        /// <param name="objSourceLocation">Source Location Object to remove.</param>
        public void Remove(SourceLocation objSourceLocation)
        {
            try
            {
                bool Result = false;
                int Index = 0;
                // The scan runs to the end, so with duplicate paths the last match is the one
                // removed.
                for (int i = 0; i <= Count - 1; i++)
                {
                    // Paths are compared after normalization, so "C:/x" and "C:\x\" match for
                    // directories; Contains uses exact string comparison instead.
                    if (NormalizePath(((SourceLocation)List[i]).Path) == NormalizePath(objSourceLocation.Path))
                    {
                        Index = i;
                        Result = true;
                    }
                }
                if (Result)
                {
                    List.RemoveAt(Index);
                }
            }
            catch (Exception excep)
            {
                throw (excep);
            }
        }

        public bool Contains(SourceLocation objSourceLocation)
        {
            for (int i = 0; i < this.List.Count; i++)
            {
                SourceLocation tmp = (SourceLocation)this.List[i];
                // Exact, case-sensitive comparison with no separator normalization, unlike Remove.
                if (tmp.Path == objSourceLocation.Path)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the total number of Source Locations in the Collection.
        /// </summary>
        /// <returns>Total number of source locations.</returns>
        public int GetCount()
        {

            return (this.List.Count);

        }

        /// <summary>
        /// Returns the current Source Location.
        /// </summary>
        public object Current
        {
            get
            {
                // Gets a fresh enumerator on each call and advances it once, so the first
                // location is returned, or null when the collection is empty.
                IEnumerator enumerator = InnerList.GetEnumerator();
                return enumerator.MoveNext() ? enumerator.Current : null;
            }
        }

        /// <summary>
        /// Copies the source locations of the collection to an array.
        /// </summary>
        /// <returns>An array of source location.</returns>
        public SourceLocation[] ToArray()
        {
            Object[] data = InnerList.ToArray();
            SourceLocation[] SourceLocation = new SourceLocation[data.Length];

            for (int i = 0; i < data.Length; i++)
            {
                SourceLocation[i] = (SourceLocation)data[i];
            }
            return SourceLocation;
        }

        /// <summary>
        /// An existing file path is returned unchanged; any other path gets forward slashes
        /// converted and a trailing separator added, for example "C:/data" becomes "C:\data\".
        /// </summary>
        private string NormalizePath(string Path)
        {
            if (System.IO.File.Exists(Path))
            {
                return Path;
            }


            Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), System.IO.Path.DirectorySeparatorChar.ToString());

            if (!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();
            }

            return Path;
        }

    }
}
