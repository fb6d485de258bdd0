/*
 * Keeps a list of control-name pairs (ControlName and CreateName) in memory and stores it as XML
 * in a fixed file under the application's startup folder. Until Load runs, the list is empty. Load
 * replaces the whole configuration object from the file and throws FileNotFoundException if the
 * file is missing. Save writes the current object back and overwrites the file.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Collections.Generic;
namespace CoreDevelop.UserCustomControl
{
    public class ControlNameLoad
    {
        private string _ConfigFile;
        private ControlNameConfigs _configuration = new ControlNameConfigs();

        public ControlNameLoad()
        {
            // The path is relative to the executable's folder. File.Create in Save throws if the
            // CoreNameCreate folder does not exist.
            _ConfigFile = Application.StartupPath + "\\CoreNameCreate\\Name.config";
        }
        /// <summary>
        /// 配置文件的路径
        /// </summary>
        public string ConfigFile
        {
            get { return _ConfigFile; }
        }

        public ControlNameConfigs ControlNameConfigs
        {
            get
            {
                return _configuration;
            }
        }
        /// <summary>
        /// 保存到配置文件。
        /// </summary>
        public void Save()
        {
            // Stores the full path back, so ConfigFile reports the absolute path after the first
            // Save.
            _ConfigFile = Path.GetFullPath(_ConfigFile);
            // File.Create truncates any existing file, so the saved list fully replaces the
            // earlier contents.
            using (FileStream stream = File.Create(_ConfigFile))
            {
                XmlSerializer serializer =
                    new XmlSerializer(typeof(ControlNameConfigs));
                serializer.Serialize(stream, _configuration);
            }
        }
        /// <summary>
        /// 加载配置文件。
        /// </summary>
        public void Load()
        {
            if (!File.Exists(_ConfigFile))
                throw new FileNotFoundException("配置文件" + _ConfigFile + "不存在。");
            // FileShare.ReadWrite lets the file be read while another handle has it open for
            // writing.
            using (FileStream stream = File.Open(_ConfigFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlSerializer serializer =
                    new XmlSerializer(typeof(ControlNameConfigs));
                // Replaces the object itself, so references taken earlier from the
                // ControlNameConfigs property still point at the old list.
                _configuration = (ControlNameConfigs)serializer.Deserialize(stream);
            }
        }
    }
    [Serializable]
    public class ControlNameConfigs
    {
        /// <summary>
        /// XmlSerializer writes this public field as a Names element holding one entry per pair.
        /// </summary>
        public List<ControlNameConfig> Names = new List<ControlNameConfig>(); 
        public ControlNameConfigs()
        {
        }
    }


    [Serializable]
    public class ControlNameConfig
    {
        private string controlName;

        public string ControlName
        {
            set { controlName=value; }
            get { return controlName; }
        }


        private string createName;
        public string CreateName
        {
            set { createName=value; }
            get { return createName; }
        }




    }




}
