using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SELTEVIA.Util.Logging;

namespace SELTEVIA.Util.Configuration
{
    /// <summary>
    /// PersistentSettings class for loading and saving xml settings to a specified system special folder in the calling application folder.
    /// 
    /// File will be located in folder <b>Settings (auto created)</b> in the application folder below the special folder specified by argument <b>rootFolder</b>.
    /// All methods are thread safe.
    /// </summary>
    public abstract partial class PersistentSettings
    {
        private readonly Environment.SpecialFolder m_rootFolder;
        private readonly object m_syncRoot;
        private readonly ILog m_log;
        private readonly string m_fileName;
        private readonly string m_filePath;
        private readonly string m_fullPath;
        private readonly Dictionary<string, object> m_settings;
        private int m_loadCount;

        /// <summary>
        /// Constructs a new instance and populates all public properties in derived class with defaults.
        /// 
        /// If a corresponding xml setting exists in file FullPath it will be loaded.
        /// </summary>
        /// <param name="rootFolder">Root folder for settings.</param>
        protected PersistentSettings(Environment.SpecialFolder rootFolder)
        {
            m_rootFolder = rootFolder;
            m_syncRoot = new object();
            m_log = LogManager.GetLogger(this);
            m_fileName = string.Format("{0}.xml", GetType().FullName);
            m_filePath = ApplicationPaths.GetPath(rootFolder, "Settings");
            m_fullPath = Path.Combine(m_filePath, m_fileName);

            m_settings = new Dictionary<string, object>();

            InitSettings();

            int initSettingsCount = m_settings.Count;

            TryLoad();

            if (initSettingsCount > m_loadCount)
            {
                TrySave();
            }
        }
        
        /// <summary>
        /// Gets a <see cref="System.String"/> representing the file name.
        /// </summary>
        public string FileName { get { return m_fileName; } }

        /// <summary>
        /// Gets a <see cref="System.String"/> representing the file path.
        /// </summary>
        public string FilePath { get { return m_filePath; } }

        /// <summary>
        /// Gets a <see cref="System.String"/> representing the full file path.
        /// </summary>
        public string FullPath { get { return m_fullPath; } }

        /// <summary>
        /// Loads xml settings from file FullPath.
        /// 
        /// Note: If called from within the constructor of the derived class then no xml settings are loaded as the derived instance has yet to be constructed.
        /// </summary>
        /// <returns>
        /// <see cref="System.Boolean"/> indicating success;
        /// true if load succeeded, 
        /// false if load did not fully complete.
        /// </returns>
        public bool Load()
        {
            bool result = true;

            lock (m_syncRoot)
            {        
                m_loadCount = 0;

                if (File.Exists(m_fullPath))
                {
                    XmlReader reader = XmlReader.Create(m_fullPath);

                    try
                    {
                        if (!reader.ReadToDescendant("setting"))
                        {
                            m_log.Warning(string.Format("No settings found in file {0}.", m_fullPath));
                        }
                        else
                        {
                            do
                            {
                                string name = null;
                                string type = null;
                                
                                try
                                {
                                    name = reader.GetAttribute("name");
                                    type = reader.GetAttribute("type");

                                    if (name != null && type != null)
                                    {
                                        Type valueType = Type.GetType(type);

                                        if (valueType != null)
                                        {
                                            XmlSerializer serializer = new XmlSerializer(valueType);

                                            if (reader.ReadToDescendant("value"))
                                            {
                                                if (reader.Read())
                                                {
                                                    m_settings[name] = serializer.Deserialize(reader);
                                                    m_loadCount++;
                                                }
                                                else
                                                {
                                                    result = false;
                                                    m_log.Warning(string.Format("Value content for setting name={0}, type={1} not found in file {2}.", name, type, m_fullPath));
                                                }
                                            }
                                            else
                                            {
                                                result = false;
                                                m_log.Warning(string.Format("Value for setting name={0}, type={1} not found in file {2}.", name, type, m_fullPath));
                                            }
                                        }
                                        else
                                        {
                                            result = false;
                                            m_log.Warning(string.Format("Type={0} for setting name={1} unknown in file {2}.", type, name, m_fullPath));
                                        }
                                    }
                                    else
                                    {
                                        result = false;
                                        m_log.Warning(string.Format("Missing setting name={0} or type={1} attribute in file {2}.", name, type, m_fullPath));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    result = false;
                                    m_log.Warning(string.Format("An error occurred reading setting name={0}, type={1} from file {2}.", name, type, m_fullPath), ex);
                                }
                            }
                            while (reader.ReadToFollowing("setting"));
                        }
                    }
                    finally
                    {
                        reader.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Attempts to Load xml settings from file FullPath.
        /// 
        /// Note: If called from within the constructor of the derived class then no xml settings are loaded as the derived instance has yet to be constructed.
        /// </summary>
        /// <returns>
        /// <see cref="System.Boolean"/> indicating success;
        /// true if load succeeded, 
        /// false if an exception was thrown.
        /// </returns>
        public bool TryLoad()
        {
            try
            {
                return Load();
            }
            catch (Exception ex)
            {
                m_log.Error(string.Format("An error occurred loading settings from file {0}.", m_fullPath), ex);
            }

            return false;
        }
        
        /// <summary>
        /// Saves xml settings to file FullPath.
        /// 
        /// Serializer rules for classes, structures, arrays or enumerations.
        /// System.Drawing.Color does not serialize.
        /// </summary>        
        public void Save()
        {
            lock (m_syncRoot)
            {
                if (!Directory.Exists(m_filePath))
                {
                    Directory.CreateDirectory(m_filePath);
                }

                XmlTextWriter writer = new XmlTextWriter(m_fullPath, System.Text.Encoding.UTF8);

                try
                {
                    writer.Formatting = Formatting.Indented;
                    writer.WriteStartDocument();

                    string comment = string.Format("Saved {0} by {1}.", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss %K", System.Globalization.CultureInfo.InvariantCulture), Environment.UserName);

                    comment = comment.Replace("--", "__");
                    
                    if (comment.EndsWith("-"))
                    {
                        comment = comment + "_";
                    }
                    
                    writer.WriteComment(comment);

                    writer.WriteStartElement("settings");

                    foreach (string name in m_settings.Keys)
                    {
                        object value = m_settings[name];

                        if (value != null)
                        {
                            writer.WriteStartElement("setting");
                            writer.WriteStartAttribute("name", string.Empty);
                            writer.WriteString(name);
                            writer.WriteEndAttribute();
                            writer.WriteStartAttribute("type", string.Empty);
                            writer.WriteString(value.GetType().AssemblyQualifiedName);
                            writer.WriteEndAttribute();

                            writer.WriteStartElement("value");
                            XmlSerializer serializer = new XmlSerializer(value.GetType());
                            serializer.Serialize(writer, value);
                            writer.WriteEndElement();

                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();

                    writer.WriteEndDocument();
                }
                finally
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Attempts to Save xml settings to file FullPath.
        /// 
        /// Serializer rules for classes, structures, arrays or enumerations.
        /// System.Drawing.Color does not serialize.
        /// </summary>
        /// <returns>
        /// <see cref="System.Boolean"/> indicating success;
        /// true if save succeeded, 
        /// false if an exception was thrown.
        /// </returns>
        public bool TrySave()
        {
            try
            {
                Save();

                return true;
            }
            catch (Exception ex)
            {
                m_log.Error(string.Format("An error occurred saving settings to file {0}.", m_fullPath), ex);
            }

            return false;
        }

        #region Protected Methods

        /// <summary>
        /// Gets the value of a setting.
        /// 
        /// If the setting is missing or holds a value of another type, the default value is stored for the setting and returned.
        /// </summary>
        /// <param name="name">Name of xml setting.</param>
        /// <param name="defaultValue">The default value for the setting.</param>
        /// <returns>Value matching name found in file FullPath or specified defaultValue.</returns>
        protected T Get<T>(string name, T defaultValue)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            else if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            T result;

            lock (m_syncRoot)
            {
                if (m_settings.ContainsKey(name))
                {
                    try
                    {
                        object resultobj = m_settings[name];
                        if (resultobj != null)
                        {
                            if (resultobj.GetType().Equals(defaultValue.GetType()))
                            {
                                result = (T)resultobj;
                                return result;
                            }
                            else
                            {
                                m_log.Warning(string.Format("Type mismatch on setting name {0}, using default value {1}.", name, defaultValue));
                            }
                        }
                        else
                        {
                            result = (T)resultobj;
                            return result;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_log.Error(string.Format("An error occurred getting setting {0}, using default value {1}.", name, defaultValue), ex);
                    }                  
                }
                
                Set(name, defaultValue);
            }
                
            return defaultValue;
        }


        /// <summary>
        /// Stores the value of a setting in memory; call Save or TrySave to write it to file FullPath.
        /// </summary>
        protected void Set<T>(string name, T value)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            lock (m_syncRoot)
            {
                m_settings[name] = value;
            }
        }

        #endregion
        
        #region Private Methods

        private void InitSettings()
        {
            PropertyInfo[] properties = this.GetType().GetProperties();

            for (int i = 0; i < properties.Length; i++)
            {
                try
                {
                    PropertyInfo property = properties[i];
                    
                    if (property.CanRead && !property.DeclaringType.Equals(typeof(PersistentSettings)))
                    {
                        property.GetValue(this, null);
                    }
                }
                catch (Exception ex)
                {
                    m_log.Warning("Failed to init setting properties.", ex);
                }
            }
        }
        
        #endregion
    }
}
