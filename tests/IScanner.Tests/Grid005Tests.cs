using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 005_TelneLix the document list of frmScanList rests on: the grid shows a bound list
    // (rows, cells, columns, InitializeRow), keeps the user's layout through Save/Load and Clone/CopyFrom
    // (captions, hidden columns), and deletes the selected documents from the list.
    public class Grid005Tests
    {
        public class Doc
        {
            public string Name { get; set; }
            public int Pages { get; set; }
            public DateTime Created { get; set; }
        }

        private static BindingList<Doc> Docs(int count)
        {
            BindingList<Doc> list = new BindingList<Doc>();
            for (int i = 0; i < count; i++)
                list.Add(new Doc { Name = "doc" + i, Pages = i + 1, Created = new DateTime(2020, 1, 1 + i) });
            return list;
        }

        private static UltraGrid ShowGrid(Form form, object list)
        {
            UltraGrid grid = new UltraGrid();
            grid.Dock = DockStyle.Fill;
            form.Controls.Add(grid);
            grid.DataSource = new BindingSource { DataSource = list };
            form.Show();
            Application.DoEvents();
            return grid;
        }

        [Fact]
        public void BoundListShowsRowsCellsAndColumns()
        {
            BindingList<Doc> list = Docs(3);
            using (Form form = new Form())
            {
                UltraGrid grid = new UltraGrid();
                grid.Dock = DockStyle.Fill;
                int initialized = 0;
                grid.InitializeRow += delegate { initialized++; };
                form.Controls.Add(grid);
                grid.DataSource = new BindingSource { DataSource = list };
                form.Show();
                Application.DoEvents();

                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("doc1", grid.Rows[1].Cells["Name"].Value);
                Assert.Equal(3, grid.Rows[2].Cells["Pages"].Value);
                Assert.True(grid.DisplayLayout.Bands[0].Columns.Exists("Created"));
                Assert.False(grid.DisplayLayout.Bands[0].Columns.Exists("Thumb"));
                Assert.Equal(3, initialized);

                // an unbound column (the preview thumbnail) keeps the value the program puts in
                grid.DisplayLayout.Bands[0].Columns.Add("Thumb", "Preview");
                grid.Rows[0].Cells["Thumb"].Value = "t0";
                Assert.Equal("t0", grid.Rows[0].Cells["Thumb"].Value);
                Assert.Null(grid.Rows[1].Cells["Thumb"].Value);

                // a document added to the list (Import, Scan: mScans.AddNew) appears as a row, and is drawn
                list.Add(new Doc { Name = "new" });
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal("new", grid.Rows[3].Cells["Name"].Value);
                Application.DoEvents();
                Assert.Equal(4, grid.ActiveRowScrollRegion.VisibleRows.Count);
            }
        }

        [Fact]
        public void LayoutSaveLoadKeepsCaptionsAndHiddenColumns()
        {
            BindingList<Doc> list = Docs(2);
            using (Form form = new Form())
            using (Form other = new Form())
            using (MemoryStream stream = new MemoryStream())
            {
                UltraGrid grid = ShowGrid(form, list);
                ColumnsCollection columns = grid.DisplayLayout.Bands[0].Columns;
                columns["Name"].Header.Caption = "Document";
                columns["Pages"].Hidden = true;
                grid.DisplayLayout.Save(stream);

                UltraGrid loaded = ShowGrid(other, list);
                ColumnsCollection loadedColumns = loaded.DisplayLayout.Bands[0].Columns;
                Assert.Equal("Name", loadedColumns["Name"].Header.Caption);
                stream.Position = 0;
                loaded.DisplayLayout.Load(stream);
                Assert.Equal("Document", loadedColumns["Name"].Header.Caption);
                Assert.True(loadedColumns["Pages"].Hidden);
                Assert.False(loadedColumns["Created"].Hidden);

                // frmScanList loads the saved file into a layout of its own and copies it to the grid
                UltraGridLayout saved = new UltraGridLayout();
                stream.Position = 0;
                saved.Load(stream);
                loadedColumns["Name"].Header.Caption = "changed";
                loadedColumns["Pages"].Hidden = false;
                loaded.DisplayLayout.CopyFrom(saved);
                Assert.Equal("Document", loadedColumns["Name"].Header.Caption);
                Assert.True(loadedColumns["Pages"].Hidden);

                // and restores a clone of the layout
                UltraGridLayout clone = loaded.DisplayLayout.Clone();
                loadedColumns["Name"].Header.Caption = "changed";
                loaded.DisplayLayout.CopyFrom(clone);
                Assert.Equal("Document", loadedColumns["Name"].Header.Caption);
            }
        }

        // An object a layout is not made of; counts the times it is created from a stream.
        [Serializable]
        public class NotALayout : ISerializable
        {
            public static int Created;

            public NotALayout() { }

            protected NotALayout(SerializationInfo info, StreamingContext context) { Created++; }

            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { }
        }

        // The layout file frmScanList loads comes from the user's folder: a stream of other objects is
        // refused before any of them is created.
        [Fact]
        public void LayoutLoadRefusesAStreamOfOtherObjects()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, new NotALayout());
                stream.Position = 0;
                Assert.Throws<SerializationException>(() => new UltraGridLayout().Load(stream));
                Assert.Equal(0, NotALayout.Created);
            }
        }

        // frmScanList's Edit Selected, Download Selected and Delete act on Selected.Rows: a plain click on a row
        // replaces the selection, Shift extends it from the last row clicked, Ctrl adds or removes one row. The
        // row selectors' strategy (SelectTypeRow Extended) is driven with the modifier keys given.
        [Fact]
        public void RowClicksReplaceExtendOrToggleTheSelection()
        {
            using (Form form = new Form())
            {
                UltraGrid grid = ShowGrid(form, Docs(4));
                grid.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
                ISelectionStrategy strategy = ((ISelectionManager)grid).GetSelectionStrategy(grid.Rows[0]);
                Func<string> selected = delegate
                {
                    string names = string.Empty;
                    foreach (UltraGridRow row in grid.Selected.Rows)
                        names += row.Cells["Name"].Value + ";";
                    return names;
                };

                strategy.ProcessKeyBoardItem(grid.Rows[0], false, false);
                strategy.ProcessKeyBoardItem(grid.Rows[2], true, false);
                Assert.Equal("doc0;doc1;doc2;", selected());

                strategy.ProcessKeyBoardItem(grid.Rows[1], false, false);
                Assert.Equal("doc1;", selected());
                Assert.True(grid.Rows[1].Selected && !grid.Rows[0].Selected);

                strategy.ProcessKeyBoardItem(grid.Rows[3], false, true, true);
                Assert.Equal("doc1;doc3;", selected());
                strategy.ProcessKeyBoardItem(grid.Rows[1], false, true, true);
                Assert.Equal("doc3;", selected());

                // a selected row is drawn highlighted: the text of its cells takes the selected colors
                Application.DoEvents();
                Assert.Equal(SystemColors.Highlight, TextBackColor(grid.Rows[3].Cells["Name"]));
                Assert.Equal(SystemColors.Window, TextBackColor(grid.Rows[1].Cells["Name"]));
            }
        }

        // A document whose edits the list takes back through IEditableObject.
        public class EditableDoc : Doc, IEditableObject
        {
            public void BeginEdit() { }
            public void EndEdit() { }
            public void CancelEdit() { }
        }

        // A row being added whose changes were taken back is active and unchanged: its row selector shows
        // the image for the active row being added, not the one for the active row.
        [Fact]
        public void RowSelectorOfTheActiveNewRowShowsTheActiveAddNewRowImage()
        {
            using (Form form = new Form())
            {
                UltraGrid grid = ShowGrid(form, new BindingList<EditableDoc>());
                grid.DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
                grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.Yes;
                grid.DisplayLayout.Override.AddRowEditNotificationInterface = AddRowEditNotificationInterface.IEditableObject;
                grid.DisplayLayout.RowSelectorImages.ActiveRowImage = Filled(Color.Red);
                grid.DisplayLayout.RowSelectorImages.ActiveAndAddNewRowImage = Filled(Color.Blue);

                UltraGridRow row = grid.DisplayLayout.Bands[0].AddNew();
                row.CancelUpdate();
                Application.DoEvents();
                Assert.True(row.IsActiveRow && row.IsAddRow && !row.DataChanged);

                Rectangle selector = row.GetUIElement(grid.ActiveRowScrollRegion, grid.ActiveColScrollRegion, true).GetDescendant(typeof(RowSelectorUIElement)).Rect;
                using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bitmap, new Rectangle(0, 0, grid.Width, grid.Height));
                    Color center = bitmap.GetPixel(selector.Left + selector.Width / 2, selector.Top + selector.Height / 2);
                    Assert.Equal(Color.Blue.ToArgb(), center.ToArgb());
                }
            }
        }

        private static Bitmap Filled(Color color)
        {
            Bitmap image = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(color);
            return image;
        }

        // The back color the text of the cell is drawn with (EditorWithText asks its owner for the Text area).
        private static Color TextBackColor(UltraGridCell cell)
        {
            UIElement element = cell.GetUIElement(cell.Band.Layout.Grid.ActiveRowScrollRegion, cell.Band.Layout.Grid.ActiveColScrollRegion, true);
            EmbeddableUIElementBase editorElement = (EmbeddableUIElementBase)element.GetDescendant(typeof(EmbeddableUIElementBase));
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.BackColor;
            editorElement.Owner.ResolveAppearance(editorElement.OwnerContext, ref appearance, ref flags, EmbeddableEditorArea.Text, false, null);
            return appearance.BackColor;
        }

        [Fact]
        public void DeleteSelectedRowsRemovesThemFromTheList()
        {
            BindingList<Doc> list = Docs(4);
            using (Form form = new Form())
            {
                UltraGrid grid = ShowGrid(form, list);
                int before = 0;
                string deleted = string.Empty;
                grid.BeforeRowsDeleted += delegate(object sender, BeforeRowsDeletedEventArgs e)
                {
                    before++;
                    // frmScanList removes the files of the rows it is handed
                    foreach (UltraGridRow row in e.Rows)
                        deleted += row.Cells["Name"].Value + ";";
                    e.DisplayPromptMsg = false;
                };

                // as frmScanList does: clear, then mark the rows selected one by one
                grid.Selected.Rows.Clear();
                grid.Rows[1].Selected = true;
                grid.Rows[2].Selected = true;
                Assert.Equal(2, grid.Selected.Rows.Count);

                grid.DeleteSelectedRows(false);

                Assert.Equal(1, before);
                Assert.Equal("doc1;doc2;", deleted);
                Assert.Equal(new[] { "doc0", "doc3" }, new[] { list[0].Name, list[1].Name });
                Assert.Equal(2, list.Count);
                Assert.Equal(2, grid.Rows.Count);
            }
        }
    }
}
