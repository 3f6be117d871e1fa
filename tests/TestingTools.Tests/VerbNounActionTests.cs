/*
 * Tests VerbNounAction's combined text and how toggling its executed flag notifies bindings.
 */
using System.Collections.Generic;
using TestingTools.VerbNoun;
using Xunit;

namespace TestingTools.Tests
{
    public class VerbNounActionTests
    {
        [Fact]
        public void ToggleFlipsExecutedAndRefreshesTheToolTip()
        {
            var action = new VerbNounAction("Open", "File");
            var changed = new List<string>();
            // Records the PropertyChanged names in order, to check which notifications a toggle
            // raises.
            action.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            Assert.Equal("Open File", action.GeneratedAction);
            Assert.False(action.HasBeenExecuted);

            action.ToggleHasBeenExecuted();

            Assert.True(action.HasBeenExecuted);
            Assert.Equal("HasBeenExecuted: True - Verb: Open - Noun: File", action.ActionToolTip);
            // One toggle raises HasBeenExecuted and then ActionToolTip, since the tooltip text
            // includes the flag.
            Assert.Equal(new[] { "HasBeenExecuted", "ActionToolTip" }, changed);

            action.ToggleHasBeenExecuted();
            Assert.False(action.HasBeenExecuted);
        }
    }
}
