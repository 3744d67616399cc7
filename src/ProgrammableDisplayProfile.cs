/*
 * Saves and loads a set of key rows as one XML profile, which also holds the product, the text
 * mode and the CR/LF choice. SaveFile writes these settings ahead of the KEY elements, and
 * LoadFile relies on that order: the TXTMODE value switches every row's display mode before their
 * messages are filled in. LoadFile walks the file node by node, remembers the last element name
 * and sends each text value either to the row picked by the latest KeyID or to the profile
 * settings. Both methods show exceptions in a message box instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using pelreto.PrgmDisplay.Products;

namespace pelreto.PrgmDisplay
{
    public static class ProgrammableDisplayProfile
    {
        /// <summary>
        /// Replaces any existing file. CloseOutput is false, so the stream is closed on its own in
        /// finally, after the writer. On an error the message is shown and the file may be left
        /// partly written.
        /// </summary>
        public static void SaveFile(string filename, bool asciiMode, bool enCRLF, DisplayProduct prod, List<ProgrammableButtonControl> buttons)
        {
            XmlWriter writer = null;
            FileStream stream = null;
            XmlWriterSettings xmlsettings = null;
            try
            {
                xmlsettings = new XmlWriterSettings();
                xmlsettings.OmitXmlDeclaration = true;
                xmlsettings.Indent = true;
                xmlsettings.ConformanceLevel = ConformanceLevel.Document;
                xmlsettings.CloseOutput = false; 

                stream = new FileStream(filename, FileMode.Create, FileAccess.Write);                

                writer = XmlWriter.Create(stream, xmlsettings);
                writer.WriteStartDocument();
                writer.WriteStartElement("ProgrammableDisplay");
                writer.WriteElementString("FileVer", "1.0");
                // Informational only: LoadFile reads it and ignores it, as it does FileVer,
                // AppName and AppVer.
                writer.WriteElementString("Created", System.DateTime.Now.ToString());
                writer.WriteElementString("AppName", Application.ProductName);
                writer.WriteElementString("AppVer", Application.ProductVersion);
                writer.WriteElementString("CRLF", enCRLF ? "T" : "F");
                writer.WriteElementString("TXTMODE", asciiMode ? "ASCII" : "HEX");
                writer.WriteElementString("PROD", ProductNames.GetProductName(prod));                
                foreach (ProgrammableButtonControl pbc in buttons)
                {
                    pbc.Write(writer);
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();                            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Saving", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null) writer.Close();
                if (stream != null) stream.Close();
                writer = null;
                stream = null;
            }
        }
        /// <summary>
        /// Returns the first row with the given key, or null when none matches.
        /// </summary>
        private static ProgrammableButtonControl GetButtonControl(List<ProgrammableButtonControl> buttons, ProgrammableDisplayObj.KEY_IDS kid)
        {
            foreach (ProgrammableButtonControl pbc in buttons)
            {
                if (pbc.KeyID == kid)
                    return pbc;
            }
            return null;
        }
        /// <summary>
        /// The outputs get defaults (ASCII, CR/LF on, HDRM) before anything is read, so they are
        /// set even when the file is missing. The return value is true only when an exception
        /// occurred; a missing file and a clean load both return false.
        /// </summary>
        public static bool LoadFile(string filename, List<ProgrammableButtonControl> buttons, out bool asciiMode, out bool enCRLF, out DisplayProduct prod)
        {
            XmlReader reader = null;
            FileStream stream = null;
            XmlReaderSettings xmlsettings = null;
            string parsetext;
            string parsekey = string.Empty;
            ProgrammableButtonControl pbc = null;
            bool parseErrors = false;
            asciiMode = true;
            enCRLF = true;
            prod = DisplayProduct.HDRM;
            

            if (!File.Exists(filename))
                return false;

            try
            {
                xmlsettings = new XmlReaderSettings();
                xmlsettings.ConformanceLevel = ConformanceLevel.Document;

                stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                reader = XmlReader.Create(stream, xmlsettings);
                // Only element starts, text and element ends are handled. An empty element
                // produces no text node, so its field is left unchanged.
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {               
                        case XmlNodeType.Element:
                            parsekey = reader.LocalName;
                            break;
                        case XmlNodeType.Text:
                            parsetext = reader.Value;
                            // A KeyID picks the row for the values that follow, until the next
                            // KeyID. An unknown ID gives null, and that KEY's fields then fall
                            // through and are ignored. Button fields are offered to the row before
                            // the profile keys are checked.
                            if (string.Compare("KeyID", parsekey) == 0)
                            {
                                ProgrammableDisplayObj.KEY_IDS kid = ProgrammableDisplayObj.GetKeyID(parsetext);
                                pbc = GetButtonControl(buttons, kid);                    
                            }
                            else if (pbc != null && pbc.SetXMLField(parsekey, parsetext))
                            {
                                // parseable by button field.
                            }                            
                            else if (string.Compare("FileVer", parsekey) == 0)
                            {
                                // we don't care about these keys                        
                            }
                            else if (string.Compare("AppName", parsekey) == 0)
                            {
                            }
                            else if (string.Compare("AppVer", parsekey) == 0)
                            {
                            }
                            else if (string.Compare("CRLF", parsekey) == 0)
                            {
                                // Only T/TRUE and F/FALSE count, in any letter case; any other
                                // text keeps the current value.
                                if (string.Compare(parsetext, "F", true) == 0 || string.Compare(parsetext, "FALSE", true) == 0)
                                {
                                    enCRLF = false;
                                }
                                if (string.Compare(parsetext, "T", true) == 0 || string.Compare(parsetext, "TRUE", true) == 0)
                                {
                                    enCRLF = true;
                                }
                            }
                            else if (string.Compare("TXTMODE", parsekey) == 0)
                            {
                                // Unrecognised text keeps asciiMode as it was, but the loop below
                                // still applies it to every row.
                                if (string.Compare(parsetext, "HEX", true) == 0)
                                {
                                    asciiMode = false;
                                }
                                if (string.Compare(parsetext, "ASCII", true) == 0)
                                {
                                    asciiMode = true;
                                }
                                // convert the text of all buttons to the loaded mode
                                foreach(ProgrammableButtonControl pc in buttons)
                                {
                                    // AsciiMode converts only on a change, so rows already in the
                                    // loaded mode are left alone. Rows that switch convert what
                                    // they show now, before the file's messages overwrite it.
                                    pc.AsciiMode = asciiMode;
                                }
                            }
                            else if (string.Compare("PROD", parsekey) == 0)
                            {
                                prod = ProductNames.GetProductFromName(parsetext);
                            }
                            else if (string.Compare("Created", parsekey) == 0)
                            {
                                // no care...   
                            }
                            break;
                        case XmlNodeType.EndElement:
                            // Clearing the key stops text after a closing tag from being taken as
                            // that element's value.
                            parsekey = string.Empty;
                            parsetext = string.Empty;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                parseErrors = true;
                MessageBox.Show(ex.Message, "Error Loading", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (stream != null) stream.Close();
                reader = null;
                stream = null;
            }
            return parseErrors;
        }
    }
}
