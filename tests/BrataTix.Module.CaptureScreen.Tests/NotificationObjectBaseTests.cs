/*
 * Checks SetAndNotifyIfChanged through a small Sample property: a real change stores the value
 * before PropertyChanged is raised once with the property's name, while an equal string or null
 * over null raises nothing, and a change to null raises.
 */
using System.Collections.Generic;
using BrataTix.Module.CaptureScreen.Model;
using Xunit;

namespace BrataTix.Module.CaptureScreen.Tests
{
    public class NotificationObjectBaseTests
    {
        private class Sample : NotificationObjectBase
        {
            public string name;
            public string valueSeenByHandler;

            public string Name
            {
                get { return this.name; }
                set { this.SetAndNotifyIfChanged("Name", ref this.name, value); }
            }
        }

        [Fact]
        public void RealChangeRaisesOnceWithTheFieldAlreadySet()
        {
            Sample sample = new Sample();
            List<string> raised = new List<string>();
            sample.PropertyChanged += (sender, e) =>
            {
                raised.Add(e.PropertyName);
                // Records the field inside the handler, which shows the new value was stored
                // before the event was raised.
                sample.valueSeenByHandler = sample.name;
            };

            sample.Name = "lesson";

            Assert.Equal(new[] { "Name" }, raised);
            Assert.Equal("lesson", sample.valueSeenByHandler);
        }

        [Fact]
        public void EqualValueOrTwoNullsRaiseNothing()
        {
            Sample sample = new Sample();
            int raised = 0;
            sample.PropertyChanged += (sender, e) => raised++;

            sample.Name = null;
            // Sets the field directly so no event fires, then assigns an equal string built from a
            // separate char array, which shows the comparison is by value, not by reference.
            sample.name = "lesson";
            sample.Name = new string("lesson".ToCharArray());

            Assert.Equal(0, raised);
        }

        [Fact]
        public void ChangeToNullRaises()
        {
            Sample sample = new Sample();
            sample.name = "lesson";
            int raised = 0;
            sample.PropertyChanged += (sender, e) => raised++;

            sample.Name = null;

            Assert.Equal(1, raised);
            Assert.Null(sample.name);
        }
    }
}
