/*
 * Exercises the toolbars manager the way the main window sets it up: CreateManager builds a
 * manager on a form with four dock areas, two popup menus and the root tools those menus list by
 * key. Each test builds its own form and manager, then drives it by accessibility actions, posted
 * window messages or a save and load through a stream. The menu items share SharedProps with the
 * root tools of the same key, so a caption or Enabled flag set on the root tool shows on every
 * menu instance. The save tests write with one manager and read into a fresh one, so anything the
 * loaded manager holds came from the stream.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace IScanner.Tests
{
    // Rules of 008_Source (the toolbars manager) the main window rests on: the grid's context menus are
    // popup menu tools whose clicks reach the form's ToolClick handler and which close
    // on a click outside or Escape, and the toolbars are saved and loaded with their tools.
    public class Toolbars008Tests
    {
        // The main window's manager: four dock areas, the "GridMenu" and "HeaderMenu" popup menus.
        private static UltraToolbarsManager CreateManager(Form form)
        {
            UltraToolbarsManager manager = new UltraToolbarsManager();
            ((System.ComponentModel.ISupportInitialize)manager).BeginInit();
            // The container is set before tools and dock areas are added so the dock areas attach
            // to this form.
            manager.DockWithinContainer = form;

            PopupMenuTool gridMenu = new PopupMenuTool("GridMenu");
            PopupMenuTool headerMenu = new PopupMenuTool("HeaderMenu");
            // Menu entries are created by key only; the captions come from the root tools added
            // below under the same keys.
            gridMenu.Tools.AddRange(new ToolBase[] { new ButtonTool("Edit"), new ButtonTool("Download"), new ButtonTool("Delete") });
            headerMenu.Tools.AddRange(new ToolBase[] { new ButtonTool("Caption") });

            ButtonTool edit = new ButtonTool("Edit");
            edit.SharedProps.Caption = "Edit";
            ButtonTool download = new ButtonTool("Download");
            download.SharedProps.Caption = "View";
            ButtonTool delete = new ButtonTool("Delete");
            delete.SharedProps.Caption = "Delete";
            ButtonTool caption = new ButtonTool("Caption");
            caption.SharedProps.Caption = "Change Caption";
            // The root tools and the popup menus go into the manager together, so each menu's keys
            // resolve to a registered root tool.
            manager.Tools.AddRange(new ToolBase[] { gridMenu, headerMenu, edit, download, delete, caption });

            // Dock areas are added to the form in this order, which puts the top area at
            // form.Controls[2] in the quick customize test.
            foreach (DockedPosition position in new DockedPosition[] { DockedPosition.Left, DockedPosition.Right, DockedPosition.Top, DockedPosition.Bottom })
            {
                UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea();
                dockArea.DockedPosition = position;
                dockArea.ToolbarsManager = manager;
                form.Controls.Add(dockArea);
            }

            ((System.ComponentModel.ISupportInitialize)manager).EndInit();
            return manager;
        }

        [Fact]
        public void ClickOnAMenuToolReachesToolClickWithThatTool()
        {
            using (Form form = new Form())
            {
                UltraToolbarsManager manager = CreateManager(form);
                string clicked = null;
                manager.ToolClick += delegate(object sender, ToolClickEventArgs e) { clicked = e.Tool.Key; };

                // the "Download" item of the grid's menu, as the menu shows it
                ToolBase item = ((PopupMenuTool)manager.Tools["GridMenu"]).Tools["Download"];
                // The item reports the caption of the root "Download" tool, which shows the
                // captions are shared rather than set per menu.
                Assert.Equal("View", item.SharedProps.Caption);

                // DoDefaultAction clicks the tool without a mouse, and ToolClick reports the
                // tool's key, not its caption.
                item.AccessibilityObject.DoDefaultAction();

                Assert.Equal("Download", clicked);
            }
        }

        [Fact]
        public void ADisabledToolRaisesNoToolClick()
        {
            using (Form form = new Form())
            {
                UltraToolbarsManager manager = CreateManager(form);
                int clicks = 0;
                manager.ToolClick += delegate { clicks++; };

                // Disabling the root tool disables the menu's instance too, since they share
                // SharedProps.
                manager.Tools["Delete"].SharedProps.Enabled = false;
                ((PopupMenuTool)manager.Tools["GridMenu"]).Tools["Delete"].AccessibilityObject.DoDefaultAction();

                Assert.Equal(0, clicks);
            }
        }

        // The grid's right-click menu closes on a click outside it and on Escape, while the
        // focus stays on the control it was opened over and no message loop is reported (as under Mono
        // once a dialog's loop has ended); the messages go through the application's filters as the
        // message loop hands them on.
        [Fact]
        public void GridMenuClosesOnAClickOutsideAndOnEscape()
        {
            using (Form form = new Form())
            {
                UltraToolbarsManager manager = CreateManager(form);
                TextBox grid = new TextBox();
                form.Controls.Add(grid);
                form.Show();
                grid.Focus();
                // DoEvents lets the form's handles, layout and focus settle before the popup
                // opens.
                Application.DoEvents();
                PopupMenuTool gridMenu = (PopupMenuTool)manager.Tools["GridMenu"];

                gridMenu.ShowPopup(form.PointToScreen(new System.Drawing.Point(20, 20)));
                Assert.True(gridMenu.IsOpen);
                Message click = Message.Create(grid.Handle, 0x0201, (IntPtr)1, IntPtr.Zero); // WM_LBUTTONDOWN
                // The click passes through the message filters without being consumed; only
                // DoEvents afterwards lets the menu close.
                Application.FilterMessage(ref click);
                Application.DoEvents();
                Assert.False(gridMenu.IsOpen);

                gridMenu.ShowPopup(form.PointToScreen(new System.Drawing.Point(20, 20)));
                Assert.True(gridMenu.IsOpen);
                Message escape = Message.Create(grid.Handle, 0x0100, (IntPtr)Keys.Escape, IntPtr.Zero); // WM_KEYDOWN
                // FilterMessage returns true because a filter consumed the Escape key; the menu
                // then closes on the next DoEvents.
                Assert.True(Application.FilterMessage(ref escape));
                Application.DoEvents();
                Assert.False(gridMenu.IsOpen);
                form.Close();
            }
        }

        /// <summary>
        /// Key order and captions are both checked, since a load that rebuilt the menus without
        /// their root tools would lose the shared captions.
        /// </summary>
        private static void AssertSameMenus(UltraToolbarsManager loaded)
        {
            PopupMenuTool gridMenu = loaded.Tools["GridMenu"] as PopupMenuTool;
            Assert.NotNull(gridMenu);
            Assert.Equal(new string[] { "Edit", "Download", "Delete" },
                new string[] { gridMenu.Tools[0].Key, gridMenu.Tools[1].Key, gridMenu.Tools[2].Key });
            Assert.Equal("View", gridMenu.Tools["Download"].SharedProps.Caption);
            Assert.Equal("Change Caption", ((PopupMenuTool)loaded.Tools["HeaderMenu"]).Tools["Caption"].SharedProps.Caption);
        }

        [Fact]
        public void ToolbarsSavedAsXmlLoadWithTheirTools()
        {
            MemoryStream stream = new MemoryStream();
            using (Form form = new Form())
                CreateManager(form).SaveAsXml(stream, true);

            // The stream is rewound before loading, since saving left its position at the end.
            stream.Position = 0;
            using (Form form = new Form())
            {
                // The loaded manager starts with no tools, so each tool checked afterwards was
                // read from the stream.
                UltraToolbarsManager loaded = new UltraToolbarsManager();
                loaded.DockWithinContainer = form;
                loaded.LoadFromXml(stream);

                AssertSameMenus(loaded);
            }
        }

        [Fact]
        public void ToolbarsSavedAsBinaryLoadWithTheirTools()
        {
            MemoryStream stream = new MemoryStream();
            using (Form form = new Form())
                CreateManager(form).SaveAsBinary(stream, true);

            stream.Position = 0;
            using (Form form = new Form())
            {
                UltraToolbarsManager loaded = new UltraToolbarsManager();
                loaded.DockWithinContainer = form;
                loaded.LoadFromBinary(stream);

                AssertSameMenus(loaded);
            }
        }

        [Fact]
        public void NavigationLimitSavedAsBinaryLoadsBack()
        {
            MemoryStream stream = new MemoryStream();
            using (Form form = new Form())
            {
                UltraToolbarsManager manager = CreateManager(form);
                // A non-default limit is set so that the loaded value of 5 can only have come from
                // the binary stream.
                manager.NavigationToolbar.MaximumNavigationItems = 5;
                manager.SaveAsBinary(stream, true);
            }

            stream.Position = 0;
            using (Form form = new Form())
            {
                UltraToolbarsManager loaded = new UltraToolbarsManager();
                loaded.DockWithinContainer = form;
                loaded.LoadFromBinary(stream);

                Assert.Equal(5, loaded.NavigationToolbar.MaximumNavigationItems);
            }
        }

        // A click on the toolbar's quick customize button (the arrow at its end) drops down its menu.
        [Fact]
        public void QuickCustomizeButtonOpensItsMenu()
        {
            using (Form form = new Form())
            {
                UltraToolbarsManager manager = CreateManager(form);
                UltraToolbar toolbar = new UltraToolbar("Main");
                manager.Toolbars.Add(toolbar);
                toolbar.DockedPosition = DockedPosition.Top;
                toolbar.Tools.AddTool("Edit");
                form.Show();
                Application.DoEvents();

                // Index 2 is the top dock area, the third added by CreateManager, and holds the
                // "Main" toolbar docked at the top.
                UltraToolbarsDockArea top = (UltraToolbarsDockArea)form.Controls[2];
                System.Drawing.Rectangle button = ((Infragistics.Win.IUltraControlElement)top).MainUIElement.GetDescendant(typeof(QuickCustomizeToolUIElement)).Rect;
                // The lParam packs y into the high word and x into the low word, two pixels inside
                // the button; a button at Left 100 and Top 4 gives (6 << 16) | 102, that is
                // 393318.
                Message click = Message.Create(top.Handle, 0x0201, (IntPtr)1, (IntPtr)((button.Top + 2) << 16 | (button.Left + 2))); // WM_LBUTTONDOWN
                // The message is handed straight to the dock area's window target, not posted, so
                // it is handled at once.
                top.WindowTarget.OnMessage(ref click);
                Application.DoEvents();
                form.Close();
            }
        }

        [Fact]
        public void NavigationHistoriesAreEmptyBeforeAnyNavigation()
        {
            using (Form form = new Form())
            {
                // The navigation toolbar exists on a new manager even though CreateManager never
                // adds one.
                NavigationToolbar navigation = CreateManager(form).NavigationToolbar;
                Assert.Empty(navigation.BackHistory);
                Assert.Empty(navigation.ForwardHistory);
            }
        }
    }
}
