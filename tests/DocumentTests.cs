using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Documents;
using Xunit;

namespace Fennerel.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// The version is read and reported before the data layer. Cancelling in VersionLoaded must
        /// leave the document with no layer and without the file's version.
        /// </summary>
        [Fact]
        public void AFileFromANewerVersionIsNotLoadedWhenTheViewCancels()
        {
            // The label file: the program name, the file version, then the data layer.
            string file = Path.GetTempFileName();
            using (FileStream stream = File.Create(file))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, "RennoVia");
                formatter.Serialize(stream, new Version(99, 0));
                formatter.Serialize(stream, new LableDataLayer());
            }
            SingleDataLayerDocument doc = new SingleDataLayerDocument();
            Version seen = null;
            // The handler reads doc.Version while the event runs, when it already holds the file's
            // 99.0.
            doc.VersionLoaded += (s, e) => { seen = doc.Version; e.Cancel = true; };

            doc.Load(file);

            Assert.Equal(new Version(99, 0), seen);
            Assert.Null(doc.DataLayer);
            Assert.NotEqual(new Version(99, 0), doc.Version);
            File.Delete(file);
        }

        [Fact]
        public void AFileThatIsNoLabelGivesADocumentException()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "not a label");

            // Text that is not a serialized label must come out as a DocumentException of type
            // NotOpen, since Assert.Throws accepts no other exception type.
            DocumentException exception = Assert.Throws<DocumentException>(() => new SingleDataLayerDocument().Load(file));

            Assert.Equal(DocumentExceptionType.NotOpen, exception.ExceptionType);
            File.Delete(file);
        }

        [Fact]
        public void AnEditRecordedAsOneStepIsUndoneAndRedone()
        {
            LableDataLayer label = new LableDataLayer();
            RectangleDataLayer rect = new RectangleDataLayer();
            label.Elements.Add(rect);
            SingleDataLayerDocument doc = new SingleDataLayerDocument();
            doc.RecordChanged = true;
            doc.DataLayer = label;
            Point anchor = rect.AnchorPoint;

            // Begin and End bracket two property changes, so they undo and redo together as one
            // step named after the OperateInfo.
            rect.HandUndoBegin(new OperateInfo("Move"));
            rect.AnchorPoint = new Point(10, 20);
            rect.Side0 = new Vector(5, 0);
            rect.HandUndoEnd(new OperateInfo("Move"));
            // Adding to Elements is recorded as a step of its own, named "Add item", on top of the
            // move.
            label.Elements.Add(new TextDataLayer());

            Assert.Equal("Add item", doc.UndoMessage);
            doc.Undo();
            Assert.Single(label.Elements);
            Assert.Equal("Move", doc.UndoMessage);
            doc.Undo();
            Assert.Equal(anchor, rect.AnchorPoint);
            Assert.False(doc.CanUndo);
            Assert.Equal("Move", doc.RedoMessage);
            doc.Redo();
            Assert.Equal(new Point(10, 20), rect.AnchorPoint);
            Assert.Equal(new Vector(5, 0), rect.Side0);
        }
    }
}
