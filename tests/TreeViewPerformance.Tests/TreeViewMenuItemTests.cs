/*
 * Checks which PropertyChanged names a TreeViewMenuItem raises, and in what order. It also checks
 * that children added to Items reach TreeItems only after RefreshNode. Each test attaches
 * RaisedNames before it acts.
 */
using System.Collections.Generic;
using TreeViewPerformance.Models;
using Xunit;

namespace TreeViewPerformance.Tests
{
    public class TreeViewMenuItemTests
    {
        /// <summary>
        /// The handler stays attached, so the returned list keeps filling after return, in the
        /// order the events are raised.
        /// </summary>
        private static List<string> RaisedNames(TreeViewMenuItem item)
        {
            var names = new List<string>();
            item.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void AddedChildAppearsInTreeItemsAfterRefresh()
        {
            var parent = new TreeViewMenuItem { Key = "A" };
            var raised = RaisedNames(parent);

            Assert.True(parent.Items.TryAdd(parent.Key + "|ab", new TreeViewMenuItem { Key = "ab" }));
            // Adding the same key a second time is refused, so only one child exists.
            Assert.False(parent.Items.TryAdd(parent.Key + "|ab", new TreeViewMenuItem { Key = "ab" }));
            parent.RefreshNode();

            Assert.Equal(new[] { "TreeItems" }, raised);
            // The label is Key, two spaces, then Count in parentheses; a new child's Count is 0.
            Assert.Equal("ab  (0)", Assert.Single(parent.TreeItems).Label);
        }

        [Fact]
        public void ExpandingRaisesIsExpandedOnlyWhenItChanges()
        {
            var item = new TreeViewMenuItem();
            var raised = RaisedNames(item);

            item.IsExpanded = true;
            // Assigning the same value again raises nothing.
            item.IsExpanded = true;

            Assert.True(item.IsExpanded);
            Assert.Equal(new[] { "IsExpanded" }, raised);
        }

        [Fact]
        public void KeyAndCountRaiseTheirOwnNameAndLabel()
        {
            var item = new TreeViewMenuItem();
            var raised = RaisedNames(item);

            item.Key = "ab";
            item.Count = 3;

            // Each setter raises its own name and then Label.
            Assert.Equal(new[] { "Key", "Label", "Count", "Label" }, raised);
        }
    }
}
