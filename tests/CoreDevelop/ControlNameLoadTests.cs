/*
 * Tests the save and load round trip of ControlNameLoad's name list and its error for a missing
 * file. Each loader gets its file path by reflection, so the tests never touch the default config
 * location.
 */
using System;
using System.IO;
using System.Reflection;
using CoreDevelop.UserCustomControl;
using Xunit;

namespace Enterprise.Tests.CoreDevelop
{
    public class ControlNameLoadTests
    {
        private static ControlNameLoad LoaderFor(string file)
        {
            ControlNameLoad load = new ControlNameLoad();
            // The private field name must match exactly. If it does not, GetField returns null and
            // SetValue throws NullReferenceException.
            typeof(ControlNameLoad).GetField("_ConfigFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(load, file);
            return load;
        }

        [Fact]
        public void SaveThenLoadGivesTheNamesBack()
        {
            string file = Path.GetTempFileName();
            try
            {
                ControlNameLoad writer = LoaderFor(file);
                writer.ControlNameConfigs.Names.Add(new ControlNameConfig { ControlName = "CTextBox", CreateName = "txt" });
                // Save writes the list to the file, and a second loader pointed at the same path
                // reads it back.
                writer.Save();

                ControlNameLoad reader = LoaderFor(file);
                reader.Load();
                ControlNameConfig name = Assert.Single(reader.ControlNameConfigs.Names);
                Assert.Equal("CTextBox", name.ControlName);
                Assert.Equal("txt", name.CreateName);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LoadOfAMissingFileThrows()
        {
            // A fresh GUID name under the temp folder makes sure the file does not exist.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            FileNotFoundException ex = Assert.Throws<FileNotFoundException>(() => LoaderFor(file).Load());
            // The exact message, with the full path embedded between the two fixed texts, is
            // asserted.
            Assert.Equal("配置文件" + file + "不存在。", ex.Message);
        }
    }
}
