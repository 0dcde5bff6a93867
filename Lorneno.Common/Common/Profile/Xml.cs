/*
 * Every public query goes through GetSection, which opens the file, parses the whole document and
 * returns the first section element with the wanted name. HasSection only tests that result for
 * null. GetEntryNames and GetValue then walk that section's entry children. Names are matched with
 * ==, so the match is exact and case-sensitive: "Main" does not find a section named "main".
 * Elements without a name attribute are never matched.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace Lorneno.Common.Profile
{
    /// <summary>
    /// A profile kept in an XML file:
    /// &lt;profile&gt;&lt;section name="S"&gt;&lt;entry name="E"&gt;value&lt;/entry&gt;&lt;/section&gt;&lt;/profile&gt;.
    /// The file is read at each call, so a change made to it is seen at once; a file that is not
    /// there has no sections.
    /// </summary>
    public class Xml : Profile
    {
        private string _sFileName;

        public Xml(string sFileName)
        {
            _sFileName = sFileName;
        }

        public override bool HasSection(string sSection)
        {
            return GetSection(sSection) != null;
        }

        public override string[] GetEntryNames(string sSection)
        {
            XmlElement objSection = GetSection(sSection);
            if (objSection == null)
            {
                return new string[0];
            }
            ArrayList arrNames = new ArrayList();
            // Only entry elements that are direct children of the section and carry a name
            // attribute are listed, in document order. A name used twice is listed twice.
            foreach (XmlElement objEntry in objSection.SelectNodes("entry[@name]"))
            {
                arrNames.Add(objEntry.GetAttribute("name"));
            }
            return (string[])arrNames.ToArray(typeof(string));
        }

        public override object GetValue(string sSection, string sEntry)
        {
            XmlElement objSection = GetSection(sSection);
            if (objSection == null)
            {
                return null;
            }
            foreach (XmlElement objEntry in objSection.SelectNodes("entry[@name]"))
            {
                // When two entries share a name, the first one in the document wins. InnerText
                // joins the text of every descendant, so nested markup comes back as its text.
                if (objEntry.GetAttribute("name") == sEntry)
                {
                    return objEntry.InnerText;
                }
            }
            return null;
        }

        private XmlElement GetSection(string sSection)
        {
            if (!File.Exists(_sFileName))
            {
                return null;
            }
            XmlDocument objDocument = new XmlDocument();
            // The stream is disposed right after Load, so the share mode binds other writers only
            // while the file is being parsed.
            using (FileStream objStream = new FileStream(_sFileName, FileMode.Open, FileAccess.Read, this.ReadOnly ? FileShare.ReadWrite : FileShare.Read))
            {
                objDocument.Load(objStream);
            }
            // Only section elements that are direct children of the root element are searched.
            foreach (XmlElement objSection in objDocument.DocumentElement.SelectNodes("section[@name]"))
            {
                if (objSection.GetAttribute("name") == sSection)
                {
                    return objSection;
                }
            }
            return null;
        }
    }
}
