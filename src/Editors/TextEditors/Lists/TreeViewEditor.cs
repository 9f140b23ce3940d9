/*
 * Edits a tree item as tab-indented text, one node per line, where the number of leading tabs is
 * the node's depth. SetItem writes the existing nodes into the text box depth-first. On focus loss
 * the text is parsed back into new TreeViewItems, with the item's Depth and NumberOfItems updated
 * along the way. AddChildren works recursively and shares maxDepth with the parse.
 */
using System;
using System.Windows;
using System.Windows.Input;
using MockupDesigner.Items;
using System.Collections.Generic;
using System.Text;

namespace MockupDesigner.Editors.TextEditors.Lists
{
    public class TreeViewEditor : TextEditorBase
    {
        protected TreeViewItem itemToEdit;
        /// <summary>
        /// The deepest recursion level reached while parsing, stored into the item's Depth.
        /// </summary>
        private int maxDepth;
               

        #region IListStringEditor Members

        public override void element_LostFocus(object sender, RoutedEventArgs e)
        {
            // Splits on any line break, and blank lines are dropped.
            string[] contents = element.Text.Split(new string[]{"\r", "\n", "\r\n"}, StringSplitOptions.RemoveEmptyEntries);
            List<System.Windows.Controls.TreeViewItem> items = new List<System.Windows.Controls.TreeViewItem>();
            // The depth is measured again on each parse, so a shallower tree lowers it.
            maxDepth = 0;
            for (int i = 0; i < contents.Length; i++)
			{
               int depth = 0;
               
               // A line with no leading tab starts a root, and its children are collected from the
               // lines after it.
               if (!contents[i].StartsWith("\t")) //is a new root
               {
                   System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem
                   {
                       Header = contents[i],
                       IsExpanded = true
                   };
                   items.Add(item);
                   AddChildren(item, contents, i + 1, depth);
               }			 
			}
            itemToEdit.Depth = maxDepth;     
            // Counts every non-empty line, nested nodes included.
            itemToEdit.NumberOfItems = contents.Length;
            itemToEdit.ItemsSource = items.ToArray();
        }

        private void AddChildren(System.Windows.Controls.TreeViewItem parent, string[] items, int currentIndex, int depth)
        {
            // maxDepth grows on each recursion, even for a node without children. For "A", "\tB",
            // "\t\tC", the calls reach depth 2, so Depth becomes 2.
            if (depth > maxDepth)
            {
                maxDepth = depth;
            }
            for (int i = currentIndex; i < items.Length; i++)
            {                
                // The position of the last tab gives the level: "\tB" has level 0 and "\t\tC" has
                // level 1. A line without tabs gives -1.
                int level = items[i].LastIndexOf("\t");
                if (level > depth)
                {
                    // Deeper lines belong to a child already handled by the recursive call, so
                    // they are skipped here.
                    continue;
                }
                if (level != depth)
                {
                    // A shallower line, such as the next root with level -1, ends this parent's
                    // list of children.
                    break;
                }
                System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem
                {
                    Header = items[i].Substring(depth + 1),
                    IsExpanded = true
                };
                AddChildren(item, items, i + 1, depth + 1);
                parent.Items.Add(item);
            }
                      
        }

        public override void  element_KeyUp(object sender, KeyEventArgs e)
        {
            
        }

        public override void SetItem(ItemBase itemToEdit)
        {
            base.SetItem(itemToEdit);
            this.itemToEdit = itemToEdit as TreeViewItem;
            var textToEdit = new StringBuilder();
            foreach (System.Windows.Controls.TreeViewItem tvi in this.itemToEdit.ItemsSource)
            {

                // Each root starts at depth 0, so the text written here parses back into the same
                // structure.
                GetTextForTreeViewItem(tvi, 0, textToEdit);           
            }
            element.Text = textToEdit.ToString();
            element.AcceptsTab = true;
            element.AcceptsReturn = true;
            // Enlarges the text box to at least 150 by 150 for multi-line editing.
            if (element.Height < 150)
            {
                element.Height = 150;
            }
            if (element.Width < 150)
            {
                element.Width = 150;
            }
        }

        private void GetTextForTreeViewItem(System.Windows.Controls.TreeViewItem ti, int depth, StringBuilder sb)
        {
            for (int i = 0; i < depth; i++)
            {
                sb.Append("\t");
            }
            sb.Append(ti.Header);
            sb.AppendLine();
            foreach (System.Windows.Controls.TreeViewItem tvi in ti.Items)
            {
                GetTextForTreeViewItem(tvi, depth + 1, sb);
            }
        }
        #endregion
    }
}
