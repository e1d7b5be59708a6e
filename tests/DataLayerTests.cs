/*
 * Checks how the data layers report a property change. Each set raises PropertyReplaced and passes
 * out, through BringUnitUndo, a unit that swaps the value back, and BringUndo groups such units
 * into one step. A last test checks that Clone yields an equal copy whose edits leave the source
 * and its handlers untouched.
 */
using System;
using System.Collections.Generic;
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
            // SetValue applies the unit's value and returns the value it displaced. Storing that
            // back turns the same call from undo into redo, as the next asserts show.
            unit.Value = unit.SetValue(unit.Value);
            Assert.Equal("old", rect.Text);
            // The undo goes through the property itself, so PropertyReplaced is raised a second
            // time.
            Assert.Equal("Text", replaced[1].PropertyName);
            unit.Value = unit.SetValue(unit.Value);
            Assert.Equal("new", rect.Text);
        }

        [Fact]
        public void UndoOfAStringSetForTheFirstTimePutsBackNull()
        {
            BarcodeDataLayer barcode = new BarcodeDataLayer();
            LableDataLayer label = new LableDataLayer();
            List<UnitUndo> units = new List<UnitUndo>();
            barcode.BringUnitUndo += (s, e) => units.Add(e.UnitUndo);
            label.BringUnitUndo += (s, e) => units.Add(e.UnitUndo);

            barcode.RuleString = "C2N3+1";
            label.TableName = "Goods";
            // Neither property was set before, so each unit holds null as the value to restore.
            foreach (UnitUndo unit in units)
                unit.Value = unit.SetValue(unit.Value);

            Assert.Null(barcode.RuleString);
            Assert.Null(label.TableName);
            foreach (UnitUndo unit in units)
                unit.Value = unit.SetValue(unit.Value);
            Assert.Equal("C2N3+1", barcode.RuleString);
            Assert.Equal("Goods", label.TableName);
        }

        [Fact]
        public void ALoneChangeIsOneStepButASelectionAloneIsNone()
        {
            RectangleDataLayer rect = new RectangleDataLayer();
            List<UndoInfo> steps = new List<UndoInfo>();
            rect.BringUndo += (s, e) => steps.Add(e.UnitInfo);

            // A selection change raises no undo step, while a property change raises one UndoInfo
            // holding a single unit.
            rect.IsSelected = true;
            Assert.Empty(steps);
            rect.Text = "A";
            Assert.Single(Assert.Single(steps).Undos);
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
            // Edits to the copy must not reach the original's point list or fire the original's
            // PropertyReplaced handler.
            copy.Points[0] = new Point(9, 9);
            copy.IsClosed = !polyline.IsClosed;
            Assert.Equal(new Point(1, 1), polyline.Points[0]);
            Assert.Equal(0, changes);
        }
    }
}
