using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Fennerel.DataLayers;
using Fennerel.Undo;
using Xunit;

namespace Fennerel.Tests
{
    public class DataLayerCollectionTests
    {
        [Serializable]
        private class Element : IUnitUndoSource
        {
            /// <summary>
            /// Handlers are not serialized, so after loading the event has no subscriber until the
            /// collection hooks it again.
            /// </summary>
            [field: NonSerialized]
            public event EventHandler<UnitUndoEventArgs> BringUnitUndo;

            public void Change(UnitUndo undo)
            {
                // There is no null check; the loading test depends on the deserialized collection
                // having resubscribed.
                BringUnitUndo(this, new UnitUndoEventArgs(undo));
            }
        }

        [Fact]
        public void InsertRecordsAnUndoThatRemovesAndRedoesIt()
        {
            DataLayerCollection<string> items = new DataLayerCollection<string>();
            items.Add("a");
            items.Add("c");
            UnitUndo undo = null;
            // Subscribed after the two adds, so only the insert's undo unit is caught.
            items.BringUnitUndo += (s, e) => undo = e.UnitUndo;
            int removedAt = -1;
            items.Removed += (s, e) => removedAt = e.Index;

            items.Insert(1, "b");

            Assert.Equal("Insert item", undo.Message);
            Assert.Equal(UndoKind.RemoveAt, undo.UndoType);
            // Applying the undo removes the item at the recorded index, 1, and raises Removed.
            undo.RemoveAt(undo.Index);
            Assert.Equal(new[] { "a", "c" }, items);
            Assert.Equal(1, removedAt);
            Assert.Equal(UndoKind.Insert, undo.RedoType);
            undo.Insert(undo.Index, undo.Value);
            Assert.Equal(new[] { "a", "b", "c" }, items);
        }

        [Fact]
        public void ElementUndoBubblesUpAfterLoading()
        {
            DataLayerCollection<Element> elements = new DataLayerCollection<Element>();
            elements.Add(new Element());
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, elements);
            stream.Position = 0;
            DataLayerCollection<Element> loaded = (DataLayerCollection<Element>)formatter.Deserialize(stream);
            UnitUndo relayed = null;
            loaded.BringUnitUndo += (s, e) => relayed = e.UnitUndo;

            UnitUndo change = new UnitUndo(UndoKind.Property, UndoKind.Property, 1, -1, "Set");
            loaded[0].Change(change);

            // The element's own unit is relayed, not a copy.
            Assert.Same(change, relayed);
        }
    }
}
