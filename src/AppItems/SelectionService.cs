/*
 * Keeps one canvas's list of selected items and sets each item's IsSelected to match, raising
 * SelectionChanged after every add, remove or clear. AddToSelection and RemoveFromSelection act on
 * the whole group of the given item, which GetWholeGroup and GetRoot find by following ParentID
 * links over the canvas children. SelectItem clears first, so it leaves only that group selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MockupDesigner.AppItems
{
    /// <summary>
    /// The selection of one page. Selecting any member of a group selects the whole group: its
    /// root group and every item whose ParentID chain leads to it.
    /// </summary>
    public class SelectionService
    {
        private DesignerCanvas designerCanvas;
        private List<ISelectable> currentSelection = new List<ISelectable>();

        public SelectionService(DesignerCanvas designerCanvas)
        {
            this.designerCanvas = designerCanvas;
        }

        public event EventHandler SelectionChanged;

        public List<ISelectable> CurrentSelection
        {
            get { return currentSelection; }
        }

        public void SelectItem(ISelectable item)
        {
            ClearSelection();
            AddToSelection(item);
        }

        public void AddToSelection(ISelectable item)
        {
            // IsSelected is set for every member, but the Contains check keeps a member from being
            // listed twice when its group is added again.
            foreach (ISelectable member in GetWholeGroup(item))
            {
                member.IsSelected = true;
                if (!currentSelection.Contains(member))
                {
                    currentSelection.Add(member);
                }
            }
            OnSelectionChanged();
        }

        public void RemoveFromSelection(ISelectable item)
        {
            foreach (ISelectable member in GetWholeGroup(item))
            {
                member.IsSelected = false;
                currentSelection.Remove(member);
            }
            OnSelectionChanged();
        }

        public void ClearSelection()
        {
            foreach (ISelectable item in currentSelection)
            {
                item.IsSelected = false;
            }
            currentSelection.Clear();
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        private IEnumerable<ISelectable> GetWholeGroup(ISelectable item)
        {
            DesignerItem designerItem = item as DesignerItem;
            if (designerItem == null)
            {
                // A selectable that is not a DesignerItem forms a group of one.
                return new ISelectable[] { item };
            }
            DesignerItem root = GetRoot(designerItem);
            // Every DesignerItem on the canvas is compared by root, so for root G with members A
            // and B, selecting A yields G, A and B.
            return designerCanvas.Children.OfType<DesignerItem>().Where(child => GetRoot(child) == root).ToList();
        }

        private DesignerItem GetRoot(DesignerItem item)
        {
            // No item has an empty ID, so an item outside any group is its own root.
            DesignerItem parent = designerCanvas.Children.OfType<DesignerItem>().FirstOrDefault(child => child.ID == item.ParentID);
            // Climbs one parent per call until a ParentID matches no child: for C under B under A,
            // it returns A.
            return parent == null ? item : GetRoot(parent);
        }
    }
}
