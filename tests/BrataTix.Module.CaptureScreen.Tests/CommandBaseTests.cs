/*
 * Checks CommandBase's gate: the action runs only when the predicate, given second, returns true;
 * a command built without a predicate runs every time; and a null action is ignored while
 * CanExecute still reports true.
 */
using BrataTix.Module.CaptureScreen.Model;
using Xunit;

namespace BrataTix.Module.CaptureScreen.Tests
{
    public class CommandBaseTests
    {
        [Fact]
        public void ExecuteRunsOnlyWhenThePredicateAllows()
        {
            int runs = 0;
            CommandBase command = new CommandBase(p => runs++, p => (int)p > 0);

            // 0 fails the predicate, so only the call with 1 runs the action, leaving runs at 1.
            command.Execute(0);
            command.Execute(1);

            Assert.Equal(1, runs);
        }

        [Fact]
        public void WithoutAPredicateExecuteAlwaysRuns()
        {
            object seen = null;
            CommandBase command = new CommandBase(p => seen = p);

            command.Execute("page");

            Assert.Equal("page", seen);
        }

        [Fact]
        public void NullActionDoesNothing()
        {
            CommandBase command = new CommandBase(null);

            command.Execute(null);

            Assert.True(command.CanExecute(null));
        }
    }
}
