using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using MockupDesigner.AppItems.Commands.ArrangeCommands;
using MockupDesigner.Editors;
using MockupDesigner.Items;

namespace MockupDesigner.AppItems
{
    /// <summary>
    /// Holds one item on a page, or, with IsGroup, stands for a group: then it has no content,
    /// covers its members and lets the clicks through to them.
    /// </summary>
    public class DesignerItem : ContentControl, ISelectable, IGroupable
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(DesignerItem), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsGroupProperty =
            DependencyProperty.Register("IsGroup", typeof(bool), typeof(DesignerItem), new UIPropertyMetadata(false));

        private Point? dragStart;
        private Dictionary<DesignerItem, Point> startPositions;

        public DesignerItem()
        {
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// Settable, so that a saved page keeps its IDs.
        /// </summary>
        public Guid ID { get; set; }

        public Guid ParentID { get; set; }

        public bool IsGroup
        {
            get { return (bool)GetValue(IsGroupProperty); }
            set { SetValue(IsGroupProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        private DesignerCanvas DesignerCanvas
        {
            get { return Parent as DesignerCanvas; }
        }

        /// <summary>
        /// A click selects the item (Ctrl adds or removes it) and starts a drag of the selection;
        /// a double-click opens the item's editor. The item's own look gets no clicks.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (DesignerCanvas == null)
            {
                return;
            }
            e.Handled = true;
            Focus();
            if (e.ClickCount == 2)
            {
                OpenEditor();
                return;
            }
            SelectionService selectionService = DesignerCanvas.SelectionService;
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                if (IsSelected)
                    selectionService.RemoveFromSelection(this);
                else
                    selectionService.AddToSelection(this);
            }
            else if (!IsSelected)
            {
                selectionService.SelectItem(this);
            }

            if (IsSelected)
            {
                dragStart = e.GetPosition(DesignerCanvas);
                startPositions = selectionService.CurrentSelection.OfType<DesignerItem>().ToDictionary(item => item, item => new Point(Canvas.GetLeft(item), Canvas.GetTop(item)));
                CaptureMouse();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart != null && IsMouseCaptured)
            {
                MoveSelection(e.GetPosition(DesignerCanvas) - dragStart.Value);
            }
        }

        /// <summary>
        /// The end of a drag that moved the selection records it as one undoable move.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (dragStart == null)
            {
                return;
            }
            Vector offset = e.GetPosition(DesignerCanvas) - dragStart.Value;
            MoveSelection(offset);
            dragStart = null;
            ReleaseMouseCapture();
            if (offset.X != 0 || offset.Y != 0)
            {
                MainWindow.CommandProcessor.ExecuteCommand(new MoveCommand(), DesignerCanvas, startPositions);
            }
        }

        private void MoveSelection(Vector offset)
        {
            foreach (KeyValuePair<DesignerItem, Point> start in startPositions)
            {
                Canvas.SetLeft(start.Key, start.Value.X + offset.X);
                Canvas.SetTop(start.Key, start.Value.Y + offset.Y);
            }
        }

        /// <summary>
        /// Shows the editor that the item's type names over the item, until the editing ends or
        /// a click lands elsewhere.
        /// </summary>
        private void OpenEditor()
        {
            ItemBase item = Content as ItemBase;
            ItemEditorAttribute attribute = item == null ? null : (ItemEditorAttribute)Attribute.GetCustomAttribute(item.GetType(), typeof(ItemEditorAttribute));
            if (attribute == null)
            {
                return;
            }
            ItemEditor editor = attribute.CreateEditor();
            editor.SetItem(item);
            Popup popup = new Popup { PlacementTarget = this, Placement = PlacementMode.Relative, StaysOpen = false, Child = editor.Element };
            editor.EditingEnded += (sender, e) => popup.IsOpen = false;
            // Taking the focus back from a text editor applies its text.
            popup.Closed += (sender, e) => Focus();
            popup.IsOpen = true;
            editor.Element.Focus();
        }
    }
}
