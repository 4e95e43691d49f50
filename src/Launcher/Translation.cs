/*
 * Loads translation units from an XML file into a map from unit id to per-language strings, then
 * answers lookups by id and language code. Language holds one unit's language-to-text pairs, and
 * Translation keys those by each unit's tuid; load must run before translate or getLanguages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Launcher
{
    class Language
    {
        private Dictionary<string, string> items;

        public Language()
        {
            items = new Dictionary<string, string>();
        }

        public void addItem(String key, String val)
        {
            items.Add(key, val);
        }

        public String getItem(String key)
        {
            return items[key];
        }

        public Dictionary<string, string>.KeyCollection getItems()
        {
            return items.Keys;
        }
    }

    class Translation
    {
        private Dictionary<String, Language> languages;
        
        public Translation()
        {
            languages = new Dictionary<String, Language>();
        }

        public void load(String path)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(path);
            XmlNodeList translateUnits = xml.DocumentElement.GetElementsByTagName("tu");


            foreach (XmlNode node in translateUnits)
            {
                String tuid = node.Attributes.GetNamedItem("tuid").Value;

                // Only units whose tuid contains "launcher" or is exactly "_language" or
                // "menu/demolink" are kept; all others are skipped.
                if (tuid.Contains("launcher") || tuid.Equals("_language") || tuid.Equals("menu/demolink"))
                {
                    Language language = new Language();

                    foreach (XmlNode variant in node.ChildNodes)
                    {
                        String lang = variant.Attributes.GetNamedItem("xml:lang").Value;
                        String trans = variant.InnerText;

                        // A repeated language code within one unit makes Dictionary.Add throw,
                        // which aborts the load.
                        language.addItem(lang, trans);
                    }

                    // Add throws on a tuid already present, so loading a second file that shares
                    // unit ids fails.
                    languages.Add(tuid, language);
                }
            }
        }

        public String translate(String key, String language)
        {
            String trans = languages[key].getItem(language);

            // An empty entry falls back to the "EN-UK" text, while a missing key or language
            // throws KeyNotFoundException instead.
            if (trans == "") trans = languages[key].getItem("EN-UK");

            return trans;
        }

        public Dictionary<string, string>.KeyCollection getLanguages()
        {
            // The available language codes are taken from the "_language" unit's variants, so that
            // unit must exist in the loaded file.
            return languages["_language"].getItems();
        }
        
    }
}
