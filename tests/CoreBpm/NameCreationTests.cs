/*
 * Checks how NameCreation names new controls. It joins the configured prefix to the field name,
 * appends a number when the container already holds that name, uses the plain type name for a type
 * with no prefix, and returns an empty string when there is no container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CoreBpm.Utility.CtlFactory.ExtendControl;
using CoreBpmUtility.ExtendControl;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class NameCreationTests
    {
        public NameCreationTests()
        {
            // xUnit builds a new instance for each test, so the name configuration is installed
            // before every test runs.
            TestSupport.InstallNameConfig();
        }

        [Fact]
        public void NamesGetTheConfiguredPrefixAndANumberWhenTaken()
        {
            NameCreation names = new NameCreation();
            Container container = new Container();
            Assert.Equal("txtNAME", names.CreateName(container, typeof(CTextBox), "NAME"));

            container.Add(new TextBox(), "txtNAME");
            container.Add(new TextBox(), "txtNAME1");
            // txtNAME and txtNAME1 are both taken, so the next free number is 2.
            Assert.Equal("txtNAME2", names.CreateName(container, typeof(CTextBox), "NAME"));
            Assert.Equal("Button", names.CreateName(container, typeof(Button), "NAME"));
            Assert.Equal("", names.CreateName(null, typeof(CTextBox), "NAME"));
        }
    }
}
