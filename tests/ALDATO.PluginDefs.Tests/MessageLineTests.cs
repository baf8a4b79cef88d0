/*
 * Exercises MessageLine as a tree of messages whose severity flows from children up to parents.
 * Each test builds lines against a CountingPanel and checks parent links, the parent's
 * MessageType, the panel's structure-change count and how the message text is formatted. Adding a
 * child lifts the parent's type to the child's when the child's is higher. Neither adding a lower
 * child nor removing a child lowers it. A line owned by one parent is refused by another until it
 * is released.
 */
using System;
using Xunit;

namespace ALDATO.PluginDefs.Tests
{
    public class MessageLineTests
    {
        /// <summary>
        /// The smallest output panel the message lines call back into; the program's own is 029's OutputPanel.
        /// </summary>
        private class CountingPanel : IOutputPanel
        {
            /// <summary>
            /// Counts OnStructureChanged calls and starts at zero for each new panel; only the
            /// Remove test reads it.
            /// </summary>
            public int StructureChanged;

            public void OnStructureChanged() { StructureChanged++; }

            /// <summary>
            /// These members throw, so any call from MessageLine into them fails the test instead
            /// of passing unnoticed.
            /// </summary>
            public MessageLine AddMessage(string tag, ISelectItem selectItem, MessageLine parent, MessageType messageType, object node1, object node2, string message, params object[] args) { throw new NotSupportedException(); }
            public MessageLine AddMessage(string tag, MessageLine parent, MessageType messageType, string message, string aliasName, string nodeName) { throw new NotSupportedException(); }
            public void AddMessage(MessageLine parent, MessageLine line) { throw new NotSupportedException(); }
            public void RemoveMessagesByTag(string tag) { throw new NotSupportedException(); }
            public MessageLine GetMessageLine(string tag, MessageType? messageType = null, string message = null, params object[] args) { throw new NotSupportedException(); }
            public void Clear() { throw new NotSupportedException(); }
            /// <summary>
            /// GetTextEditor and SetDocumentModified return quietly, so calls to them do not fail a
            /// test.
            /// </summary>
            public string GetTextEditor() { return string.Empty; }
            public void SetDocumentModified() { }
        }

        /// <summary>
        /// Builds a line with the validation tag, no parent and no nodes; the message defaults to
        /// "m" and is given no arguments.
        /// </summary>
        private static MessageLine Line(IOutputPanel panel, MessageType type, string message = "m")
        {
            return new MessageLine(panel, MessageLine.tagProjectValidation, null, type, null, null, message);
        }

        [Fact]
        public void Add_ChildRaisesParentAndNothingLowersIt()
        {
            var panel = new CountingPanel();
            var root = Line(panel, MessageType.Information);
            var group = Line(panel, MessageType.Success);
            // The group starts at Success, and its Warning child must lift it, so Warning outranks
            // Success here.
            group.Add(Line(panel, MessageType.Warning));
            Assert.Equal(MessageType.Warning, group.MessageType);

            // The group is already at Warning, so adding it lifts the root from Information to
            // Warning and makes the root its Parent.
            root.Add(group);
            Assert.Equal(MessageType.Warning, root.MessageType);
            Assert.Same(root, group.Parent);

            root.Add(Line(panel, MessageType.Error));
            // The Success line added after the Error one leaves the root at Error. Count is 3
            // because only direct children are counted, not the group's own child.
            root.Add(Line(panel, MessageType.Success));
            Assert.Equal(MessageType.Error, root.MessageType);
            Assert.NotNull(root.MessageTypeIcon);
            Assert.Equal(3, root.Count);
        }

        [Fact]
        public void AddRange_OwnsTheLinesAndRaisesTheParent()
        {
            var panel = new CountingPanel();
            var root = Line(panel, MessageType.Success);
            var error = Line(panel, MessageType.Error);
            // A Success root given an Information line and an Error line ends at Error, the
            // highest type in the range.
            root.AddRange(new[] { Line(panel, MessageType.Information), error });

            Assert.Equal(MessageType.Error, root.MessageType);
            Assert.Same(root, error.Parent);
        }

        [Fact]
        public void Add_RefusesLineThatAlreadyHasOwner_UntilClearReleasesIt()
        {
            var panel = new CountingPanel();
            var first = Line(panel, MessageType.Information);
            var second = Line(panel, MessageType.Information);
            var child = Line(panel, MessageType.Warning);
            first.Add(child);

            // A second owner is refused with InvalidOperationException and null with
            // ArgumentNullException. After both, the second line is still empty and at
            // Information, so a refused add changes neither its children nor its severity.
            Assert.Throws<InvalidOperationException>(() => second.Add(child));
            Assert.Throws<ArgumentNullException>(() => second.Add(null));
            Assert.Empty(second);
            Assert.Equal(MessageType.Information, second.MessageType);

            // Clearing the first owner releases the child, so the next Add succeeds and re-parents
            // it.
            first.Clear();
            second.Add(child);
            Assert.Same(second, child.Parent);
        }

        [Fact]
        public void Remove_KeepsSeverityAndNotifiesPanel()
        {
            var panel = new CountingPanel();
            var root = Line(panel, MessageType.Success);
            var error = Line(panel, MessageType.Error);
            root.Add(error);

            // Remove returns true and clears Parent, yet the root stays at Error, and the panel is
            // notified once.
            Assert.True(root.Remove(error));
            Assert.Equal(MessageType.Error, root.MessageType);
            Assert.Null(error.Parent);
            Assert.Equal(1, panel.StructureChanged);

            // A second Remove of the same line returns false and does not notify the panel again.
            Assert.False(root.Remove(error));
            Assert.Equal(1, panel.StructureChanged);

            // The removed line joins a new parent without throwing, which shows that Remove
            // released its ownership.
            Line(panel, MessageType.Information).Add(error);
        }

        [Fact]
        public void Message_IsFormattedOnlyWithArguments()
        {
            var panel = new CountingPanel();
            // With no arguments the placeholders stay literal; with 3 and 5 the text is formatted
            // to "3 of 5", and a null tag is accepted.
            Assert.Equal("{0} of {1}", Line(panel, MessageType.Information, "{0} of {1}").Message);
            var formatted = new MessageLine(panel, null, null, MessageType.Information, null, null, "{0} of {1}", 3, 5);
            Assert.Equal("3 of 5", formatted.Message);
        }
    }
}
