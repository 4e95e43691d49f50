using System;
using IniParser.Model;

namespace IniParser
{
    /// <summary>
    /// Contains all the info extracted from the ini file.
    /// </summary>
    public class IniData : ICloneable
    {
        private SectionDataCollection _sections;

        /// <summary>
        /// Create a new IniData instance
        /// </summary>
        public IniData()
        {
            _sections = new SectionDataCollection();
        }

        /// <summary>
        /// Create a new IniData instance
        /// </summary>
        /// <param name="sdc">sdc to get a copy of.</param>
        public IniData(SectionDataCollection sdc)
        {
            // Keeps the result of sdc.Clone() rather than sdc itself.
            _sections = (SectionDataCollection)sdc.Clone();
        }

        /// <summary>
        /// Gives fast access to the keys of the named section.
        /// </summary>
        /// <param name="sectionName">Section's name where search the value</param>
        /// <returns>A KeyDataCollection with the keys corresponding to the section</returns>
        public KeyDataCollection this[string sectionName]
        {
            get
            {
                // An unknown section name gives null instead of throwing, so callers must check
                // for it.
                if (_sections.ContainsSection(sectionName))
                    return _sections[sectionName];
                else
                    return null;
            }
        }

        /// <summary>
        /// Contains all the sections found in the ini
        /// </summary>
        public SectionDataCollection Sections
        {
            get { return _sections; }
            // Unlike the constructor, the setter stores the given collection as is, without
            // cloning it.
            set { _sections = value; }
        }

        /// <summary>
        /// Clone this instance
        /// </summary>
        /// <returns>New IniData clone</returns>
        public object Clone()
        {
            // Goes through the cloning constructor, so the copy holds its own cloned section
            // collection.
            return new IniData(this.Sections);
        }
    }
}
