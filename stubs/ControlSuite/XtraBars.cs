// Stand-in for the control suite's bar items and ribbon, which no registry serves. The ribbon is
// a menu bar: each page a menu, each group's item links its entries, separated by group.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler( object sender, ItemClickEventArgs e );

    public class ItemClickEventArgs : EventArgs
    {
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }

        public Image LargeImage { get; set; }
    }

    public class BarItem
    {
        public string Caption { get; set; }

        public int Id { get; set; }

        public string Name { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        public SuperToolTip SuperTip { get; set; }

        /// <summary>The items of a drop-down item.</summary>
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        public event ItemClickEventHandler ItemClick;

        public void PerformClick()
        {
            ItemClick?.Invoke( this, new ItemClickEventArgs() );
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public enum BarLinkUserDefines
    {
        KeyTip
    }

    public enum BarItemPaintStyle
    {
        Standard
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo( BarItem item ) : this( item, false )
        {
        }

        public LinkPersistInfo( BarItem item, bool beginGroup )
        {
            Item = item;
        }

        public LinkPersistInfo( BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool enabled,
            int width, Image image, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip ) : this( item, beginGroup )
        {
        }

        public BarItem Item { get; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly MenuStrip menu = new MenuStrip();

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Controls.Add( menu );
        }

        public List<BarItem> Items { get; } = new List<BarItem>();

        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();

        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();

        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            menu.Items.Clear();
            foreach( RibbonPage page in Pages )
            {
                ToolStripMenuItem pageMenu = new ToolStripMenuItem( string.IsNullOrEmpty( page.Text ) ? page.Name : page.Text );
                foreach( RibbonPageGroup group in page.Groups )
                {
                    if( pageMenu.DropDownItems.Count > 0 )
                    {
                        pageMenu.DropDownItems.Add( new ToolStripSeparator() );
                    }
                    foreach( BarItem item in group.ItemLinks )
                    {
                        ToolStripMenuItem entry = new ToolStripMenuItem( string.IsNullOrEmpty( item.Caption ) ? item.Name : item.Caption,
                            item.ImageOptions.Image, ( sender, e ) => item.PerformClick() );
                        entry.ToolTipText = item.SuperTip == null ? null : string.Join( "\n", item.SuperTip.Items.Select( tip => tip.Text ) );
                        pageMenu.DropDownItems.Add( entry );
                    }
                }
                menu.Items.Add( pageMenu );
            }
            Height = menu.PreferredSize.Height;
        }
    }

    public class RibbonPage
    {
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();

        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class RibbonPageGroup
    {
        public ItemLinkCollection ItemLinks { get; } = new ItemLinkCollection();

        public string Name { get; set; }

        public string Text { get; set; }
    }

    public class ItemLinkCollection : List<BarItem>
    {
        /// <summary>Adds the item; a menu bar has no key tips, so the key tip is not kept.</summary>
        public void Add( BarItem item, string keyTip )
        {
            Add( item );
        }
    }
}
