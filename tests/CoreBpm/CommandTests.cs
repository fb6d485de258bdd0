/*
 * Checks that the command classes call the delegates they are given and that the view model
 * reports to its view through alert.
 */
using CoreBpm.Utility.Control;
using CoreBpmUtility.FmTemplate;
using CoreBpmUtility.FmTemplate.SystemCommands;
using Xunit;

namespace Enterprise.Tests.CoreBpm
{
    public class CommandTests
    {
        /// <summary>
        /// Keeps the last message passed to alert so a test can read it.
        /// </summary>
        private class View : IView
        {
            public string Message;

            public void alert(string message)
            {
                Message = message;
            }
        }

        [Fact]
        public void CommandsRunTheirDelegates()
        {
            object hit = null;
            // The second delegate answers CanExecute, and Execute hands its parameter to the
            // first, so hit ends as the boxed 1.
            DatabaseCommand database = new DatabaseCommand(p => hit = p, p => false);
            Assert.False(database.CanExecute(null));
            database.Execute(1);
            Assert.Equal(1, hit);

            VerifyCommand verify = new VerifyCommand(p => hit = p);
            Assert.True(verify.CanExecute(null));
            verify.Execute(2);
            Assert.Equal(2, hit);

            // Built without delegates, this command is expected to allow execution and to run
            // without throwing.
            DatabaseCommand empty = new DatabaseCommand();
            Assert.True(empty.CanExecute(null));
            empty.Execute(3);
        }

        [Fact]
        public void ViewModelAlertsItsView()
        {
            View view = new View();
            CoreViewModel model = new CoreViewModel { VIEW = view };
            // The view model is expected to alert its view with an empty message.
            model.DbCommandExecute(new DataBaseParameter());
            Assert.Equal("", view.Message);
            Assert.True(model.CanclDbCommandExecute(null));
        }
    }
}
