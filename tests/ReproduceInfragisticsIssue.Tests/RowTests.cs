/*
 * Uses xUnit to check the rows that MyViewModel.Options builds and how BindableDynamicDictionary
 * behaves when reached through its string indexer, as a dynamic object and through
 * PropertyChanged. The assertions fix the key order, which GetDynamicMemberNames reports as a
 * sequence, which writes raise a notification, and which copies keep no link to their source. Each
 * test builds its own instances, so no state is shared among them and they can run in any order.
 */
using System.Collections.Generic;
using Microsoft.CSharp.RuntimeBinder;
using Xunit;

namespace ReproduceInfragisticsIssue.Tests
{
    public class MyViewModelTests
    {
        [Fact]
        public void OptionsHoldTenRowsWithLabelFirstThenFiveAttributes()
        {
            var rows = new MyViewModel().Options;

            Assert.Equal(10, rows.Count);
            for (var o = 0; o < rows.Count; o++)
            {
                // The order is part of what is checked, because the names are compared as a
                // sequence: Label comes first, then the five attributes.
                Assert.Equal(new[] { "Label", "Att 1", "Att 2", "Att 3", "Att 4", "Att 5" }, rows[o].GetDynamicMemberNames());
                // Rows are numbered from 1, so index 0 holds "row 1" and index 9 holds "row 10".
                Assert.Equal($"row {o + 1}", rows[o]["Label"]);
                for (var x = 1; x <= 5; x++)
                    Assert.Equal("some value", rows[o][$"Att {x}"]);
            }
        }
    }

    public class BindableDynamicDictionaryTests
    {
        /// <summary>
        /// The helper subscribes before the step under test and returns the live list, so the later
        /// assertions see every PropertyName raised after this call, in order.
        /// </summary>
        private static List<string> Raised(BindableDynamicDictionary row)
        {
            var raised = new List<string>();
            row.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            return raised;
        }

        [Fact]
        public void WritesReadBackAndRaiseTheKey()
        {
            var row = new BindableDynamicDictionary();
            var raised = Raised(row);
            dynamic member = row;

            row["Att 1"] = "a";
            // A dynamic member write stores the value under the member name as the key, Att2 with
            // no space, which the indexer reads back below.
            member.Att2 = "b";

            Assert.Equal("a", row["Att 1"]);
            Assert.Equal("b", member.Att2);
            Assert.Equal("b", row["Att2"]);
            // Each write raised PropertyChanged once, with the key as the property name, in the
            // order of the writes, whether it went through the indexer or the dynamic member.
            Assert.Equal(new[] { "Att 1", "Att2" }, raised);
        }

        [Fact]
        public void MissingKeyIsNullThroughTheIndexerButThrowsAsAMember()
        {
            var row = new BindableDynamicDictionary();
            dynamic member = row;

            Assert.Null(row["Missing"]);
            // The indexer gives null for an absent key, but dynamic member binding fails. The cast
            // to object gives the lambda a value to return, so the read happens inside
            // Assert.Throws.
            Assert.Throws<RuntimeBinderException>(() => (object)member.Missing);
        }

        [Fact]
        public void ConstructorCopiesTheCallersDictionary()
        {
            var data = new Dictionary<string, object> { ["Label"] = "row 1" };
            var row = new BindableDynamicDictionary(data);

            // Changing the caller's dictionary after construction leaves the row as it was, so the
            // row holds its own copy of the entries.
            data["Label"] = "changed";
            data["Att 1"] = "added";

            Assert.Equal("row 1", row["Label"]);
            Assert.False(row.ContainsKey("Att 1"));
        }

        [Fact]
        public void CloneCopiesEntriesButNotSelectedNorSubscribers()
        {
            var row = new BindableDynamicDictionary { ["Label"] = "row 1", ["Att 1"] = "x" };
            row.Selected = false;
            var raised = Raised(row);

            var clone = row.Clone();
            clone["Att 1"] = "y";

            Assert.Equal(new[] { "Label", "Att 1" }, clone.GetDynamicMemberNames());
            Assert.Equal("row 1", clone["Label"]);
            // Clone does not carry Selected over: the source is set to false, yet the clone reads
            // true.
            Assert.True(clone.Selected);
            Assert.Equal("x", row["Att 1"]);
            // Neither Clone nor the write to the clone raised anything on the source's subscriber,
            // and the source kept "x", so the two share neither entries nor handlers.
            Assert.Empty(raised);
        }

        [Fact]
        public void EmptyCopyKeepsTheKeysWithEmptyValues()
        {
            var row = new BindableDynamicDictionary { ["Label"] = "row 1", ["Att 1"] = "x" };

            var fresh = row.EmptyCopy();

            Assert.Equal(new[] { "Label", "Att 1" }, fresh.GetDynamicMemberNames());
            // Every value becomes the empty string, not null, and the keys keep their order.
            Assert.All(fresh.GetDynamicMemberNames(), key => Assert.Equal(string.Empty, fresh[key]));
        }

        [Fact]
        public void ChangeKeyKeepsThePositionAndIgnoresAnAbsentKey()
        {
            var row = new BindableDynamicDictionary { ["Label"] = "row 1", ["Att 1"] = "x", ["Att 2"] = "y" };

            row.ChangeKey("Att 1", "Renamed");
            Assert.Equal(new[] { "Label", "Renamed", "Att 2" }, row.GetDynamicMemberNames());
            Assert.Equal("x", row["Renamed"]);

            // Renaming a key that is absent changes nothing and does not throw.
            row.ChangeKey("Absent", "Other");
            Assert.Equal(new[] { "Label", "Renamed", "Att 2" }, row.GetDynamicMemberNames());
        }

        [Fact]
        public void RemoveDropsTheKeyAndRaisesNothing()
        {
            var row = new BindableDynamicDictionary { ["Label"] = "row 1", ["Att 1"] = "x" };
            var raised = Raised(row);

            row.Remove("Att 1");

            Assert.False(row.ContainsKey("Att 1"));
            // Unlike a write, Remove raises no PropertyChanged.
            Assert.Empty(raised);
        }
    }
}
