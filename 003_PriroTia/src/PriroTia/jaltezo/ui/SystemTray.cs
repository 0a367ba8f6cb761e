/*
 * Builds a notification-area icon with a context menu from items registered beforehand.
 * AddContextMenuItem collects ContextMenuItem records. ShowTrayIcon turns each record into a
 * MenuItem, links it back so later Text changes reach the menu, and shows the icon. HideTrayIcon
 * takes all of this down again. Double-clicks on the icon go to OnDoubleClick subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PriroTia.jaltezo.ui
{
    class ContextMenuItem
    {
        private String captionText;

        public String Key { get; set; }
        public String Text
        {
            get { return captionText; }
            set
            {
                captionText = value;
                if (MenuItem != null)
                    MenuItem.Text = value;
            }
        }

        /// <summary>
        /// Checked and Handler are read only when ShowTrayIcon builds the menu, so later changes do
        /// not reach a menu already shown.
        /// </summary>
        public Boolean Checked { get; set; }
        public EventHandler Handler { get; set; }
        public MenuItem MenuItem { get; set; }
    }

    class SystemTray
    {
        private List<ContextMenuItem> items;
        NotifyIcon ni;
        private EventHandler di;


        public SystemTray()
        {
            items = new List<ContextMenuItem>();
        }

        /// <summary>
        /// Items added after ShowTrayIcon appear only when it is called again.
        /// </summary>
        public ContextMenuItem AddContextMenuItem(String menuKey, String text, EventHandler handler, Boolean checkedItem)
        {
            ContextMenuItem n = new ContextMenuItem { Key = menuKey, Text = text, Handler = handler, Checked = checkedItem };
            items.Add(n);
            return n;
        }

        public ContextMenuItem AddContextMenuItem(String menuKey, String text, EventHandler handler)
        {
            return AddContextMenuItem(menuKey, text, handler, false);
        }


        public void ShowTrayIcon()
        {
            // Menu order follows the order in which items were added; Key plays no part in
            // building the menu.
            MenuItem[] mitems = new MenuItem[items.Count];
            for (int c = 0; c < items.Count; c++)
            {
                mitems[c] = new MenuItem(items[c].Text, items[c].Handler);
                mitems[c].Checked = items[c].Checked;
                items[c].MenuItem = mitems[c];
            }

            ContextMenu menu = new ContextMenu(mitems);

            ni = new NotifyIcon();
            ni.DoubleClick += ni_DoubleClick;
            ni.Icon = GenRes.main;
            ni.ContextMenu = menu;
            ni.Visible = true;
        }

        /// <summary>
        /// Forwards the event with the icon as sender; with no subscribers, nothing happens.
        /// </summary>
        void ni_DoubleClick(object sender, EventArgs e)
        {
            if (di != null)
                di(sender, e);
        }

        /// <summary>
        /// Must follow ShowTrayIcon, since ni is null before it. Clearing the link makes later
        /// Text changes update only the stored caption.
        /// </summary>
        public void HideTrayIcon()
        {
            ni.Visible = false;
            foreach (ContextMenuItem c in items)
            {
                if (c.MenuItem != null)
                    c.MenuItem.Dispose();
                c.MenuItem = null;
            }
            // The context menu is disposed after its items, then the icon itself.
            ni.ContextMenu.Dispose();
            ni.Dispose();
        }

        public event EventHandler OnDoubleClick
        {
            add { di += value; }
            remove { di -= value; }
        }

    }
}
