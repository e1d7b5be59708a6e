using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Undo;
using Xunit;

namespace Fennerel.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void SettingAPropertyReportsItAndRecordsAUnitThatPutsTheOldValueBack()
        {
            RectangleDataLayer rect = new RectangleDataLayer();
            rect.Text = "old";
            List<PropertyReplaceEventArgs> replaced = new List<PropertyReplaceEventArgs>();
            List<UnitUndo> units = new List<UnitUndo>();
            rect.PropertyReplaced += (s, e) => replaced.Add(e);
            rect.BringUnitUndo += (s, e) => units.Add(e.UnitUndo);

            rect.Text = "new";

            Assert.Equal("Text", Assert.Single(replaced).PropertyName);
            UnitUndo unit = Assert.Single(units);
            unit.Value = unit.SetValue(unit.Value);
            Assert.Equal("old", rect.Text);
            Assert.Equal("Text", replaced[1].PropertyName);
            unit.Value = unit.SetValue(unit.Value);
            Assert.Equal("new", rect.Text);
        }

        [Fact]
        public void HandUndoBeginAndEndGroupTwoChangesIntoOneStep()
        {
            RectangleDataLayer rect = new RectangleDataLayer();
            List<UndoInfo> steps = new List<UndoInfo>();
            rect.BringUndo += (s, e) => steps.Add(e.UnitInfo);

            rect.HandUndoBegin(new OperateInfo("Move"));
            rect.AnchorPoint = new Point(10, 20);
            rect.HandUndoBegin(new OperateInfo("Rotate"));
            rect.Side0 = new Vector(5, 0);
            rect.HandUndoEnd(new OperateInfo("Rotate"));
            Assert.Empty(steps);
            rect.HandUndoEnd(new OperateInfo("Move"));

            UndoInfo step = Assert.Single(steps);
            Assert.Equal("Move", step.Message);
            Assert.Equal(2, step.Undos.Count);
        }

        [Fact]
        public void ALoneChangeIsOneStepButASelectionAloneIsNone()
        {
            RectangleDataLayer rect = new RectangleDataLayer();
            List<UndoInfo> steps = new List<UndoInfo>();
            rect.BringUndo += (s, e) => steps.Add(e.UnitInfo);

            rect.IsSelected = true;
            Assert.Empty(steps);
            rect.Text = "A";
            Assert.Single(Assert.Single(steps).Undos);
        }

        [Fact]
        public void ALabelWithElementsAndAJoinSurvivesARoundTripAndStillRecordsUndo()
        {
            LableDataLayer label = new LableDataLayer();
            label.HorizontalAmount = 3;
            TextDataLayer text = new TextDataLayer();
            text.Text = "Hello";
            text.Font = new Font("Arial", 9, 1);
            label.Elements.Add(text);
            label.JoinItems.Add(new JoinItem("Orders", "CustomerID", "Customers", "ID"));
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, label);
            stream.Position = 0;

            LableDataLayer loaded = (LableDataLayer)formatter.Deserialize(stream);

            Assert.Equal(3, loaded.HorizontalAmount);
            TextDataLayer loadedText = (TextDataLayer)loaded.Elements[0];
            Assert.Equal("Text", loadedText.ID);
            Assert.Equal("Hello", loadedText.Text);
            Assert.True(loadedText.Font == new Font("Arial", 9, 1));
            Assert.Equal(new JoinItem("Orders", "CustomerID", "Customers", "ID"), loaded.JoinItems[0]);
            List<UndoInfo> steps = new List<UndoInfo>();
            loaded.BringUndo += (s, e) => steps.Add(e.UnitInfo);
            loadedText.HandUndoBegin(new OperateInfo("Move"));
            loadedText.AnchorPoint = new Point(1, 2);
            Line frame = new Line();
            frame.Width = 0.5;
            loadedText.SideFrames[0] = frame;
            loadedText.HandUndoEnd(new OperateInfo("Move"));
            Assert.Equal(2, Assert.Single(steps).Undos.Count);
        }

        [Fact]
        public void CloneGivesAnEqualSeparateCopy()
        {
            PolylineDataLayer polyline = new PolylineDataLayer();
            polyline.Points.Add(new Point(1, 1));
            polyline.Points.Add(new Point(2, 3));
            int changes = 0;
            polyline.PropertyReplaced += (s, e) => changes++;

            PolylineDataLayer copy = (PolylineDataLayer)polyline.Clone();

            Assert.Equal(polyline.Points, copy.Points);
            Assert.Equal("Polyline", copy.ID);
            copy.Points[0] = new Point(9, 9);
            copy.IsClosed = !polyline.IsClosed;
            Assert.Equal(new Point(1, 1), polyline.Points[0]);
            Assert.Equal(0, changes);
        }
    }
}
