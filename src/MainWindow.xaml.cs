using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using Microsoft.Win32;
using MockupDesigner.AppItems;
using MockupDesigner.AppItems.Commands;
using MockupDesigner.AppItems.Commands.ArrangeCommands;
using MockupDesigner.AppItems.Commands.EditCommands;
using MockupDesigner.AppItems.Documents;
using MockupDesigner.AppItems.Services;
using MockupDesigner.Dialogs;

namespace MockupDesigner
{
    /// <summary>
    /// The main window: toolboxes on the left, the pages in tabs, the properties of the selected
    /// item on the right, and the menus that run the commands on the current page.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The one undo history of the program.
        /// </summary>
        public static readonly CommandProcessor CommandProcessor = new CommandProcessor();

        public static readonly RoutedUICommand Group = new RoutedUICommand("Group", "Group", typeof(MainWindow),
            new InputGestureCollection { new KeyGesture(Key.G, ModifierKeys.Control) });
        public static readonly RoutedUICommand Ungroup = new RoutedUICommand("Ungroup", "Ungroup", typeof(MainWindow),
            new InputGestureCollection { new KeyGesture(Key.G, ModifierKeys.Control | ModifierKeys.Shift) });
        public static readonly RoutedUICommand BringForward = new RoutedUICommand("Bring Forward", "BringForward", typeof(MainWindow),
            new InputGestureCollection { new KeyGesture(Key.PageUp, ModifierKeys.Control) });
        public static readonly RoutedUICommand SendBackward = new RoutedUICommand("Send Backward", "SendBackward", typeof(MainWindow),
            new InputGestureCollection { new KeyGesture(Key.PageDown, ModifierKeys.Control) });
        public static readonly RoutedUICommand AddToToolbox = new RoutedUICommand("Add to toolbox...", "AddToToolbox", typeof(MainWindow));

        private const string FILE_FILTER = "Mockups (*.xaml)|*.xaml";

        /// <summary>
        /// The custom toolboxes are kept in this file, beside the program.
        /// </summary>
        private static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Toolboxes.config");

        private ConfigFileSerializationService configService = new ConfigFileSerializationService();
        private ObservableCollection<CustomToolbox> customToolboxes;

        public MainWindow()
        {
            InitializeComponent();
            customToolboxes = new ObservableCollection<CustomToolbox>(configService.DeserializeToolboxesFromFile(ConfigPath));
            CustomToolboxesIC.ItemsSource = customToolboxes;
            PropertiesPG.PropertyValueChanged += PropertiesPG_PropertyValueChanged;
            NewDocument();
        }

        private Document CurrentDocument
        {
            get { return DocumentsTC.SelectedItem == null ? null : (Document)((TabItem)DocumentsTC.SelectedItem).DataContext; }
        }

        private DesignerCanvas CurrentCanvas
        {
            get { return CurrentDocument == null ? null : CurrentDocument.DesignerCanvas; }
        }

        private IEnumerable<DesignerItem> SelectedItems
        {
            get { return CurrentCanvas == null ? Enumerable.Empty<DesignerItem>() : CurrentCanvas.SelectionService.CurrentSelection.OfType<DesignerItem>(); }
        }

        #region Documents

        private void NewDocument()
        {
            AddDocument(new Document { DocumentName = Document.NEW_FILE_DEFAULT_NAME + Document.DocCounter++, DesignerCanvas = new DesignerCanvas() });
        }

        /// <summary>
        /// Shows the document in a new tab. Its canvas sits in a Border whose DataContext is the
        /// document, as CommandProcessor reads it.
        /// </summary>
        private void AddDocument(Document document)
        {
            // A page just made or read has no unsaved change.
            document.IsSaved = true;
            document.DesignerCanvas.SelectionService.SelectionChanged += (sender, e) => UpdatePropertyGrid();
            TabItem tab = new TabItem { DataContext = document, Content = new Border { Child = document.DesignerCanvas } };
            tab.SetBinding(HeaderedContentControl.HeaderProperty, new Binding("DisplayName"));
            DocumentsTC.Items.Add(tab);
            DocumentsTC.SelectedItem = tab;
        }

        /// <summary>
        /// Saves the page as XAML, asking for a file when it has none yet; false when the user
        /// gives none.
        /// </summary>
        private bool Save(Document document)
        {
            if (!document.Exists)
            {
                SaveFileDialog dialog = new SaveFileDialog { Filter = FILE_FILTER, FileName = document.DocumentName };
                if (dialog.ShowDialog(this) != true)
                {
                    return false;
                }
                document.FileName = dialog.FileName;
            }
            // No selection is saved with the page.
            document.DesignerCanvas.SelectionService.ClearSelection();
            File.WriteAllText(document.FileName, XamlWriter.Save(document.DesignerCanvas));
            document.DocumentName = Path.GetFileName(document.FileName);
            document.IsSaved = true;
            return true;
        }

        /// <summary>
        /// Asks whether to save the unsaved documents; true when they may be closed.
        /// </summary>
        private bool ConfirmClose(IList<Document> documents)
        {
            if (documents.Count == 0)
            {
                return true;
            }
            CloseWindow window = new CloseWindow { Owner = this, Documents = documents };
            window.ShowDialog();
            if (window.Result == MessageBoxResult.Yes)
            {
                return documents.All(Save);
            }
            // Cancel, or the window's own close box, keeps them open.
            return window.Result == MessageBoxResult.No;
        }

        private void New_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            NewDocument();
        }

        private void Open_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = FILE_FILTER };
            if (dialog.ShowDialog(this) != true)
            {
                return;
            }
            using (FileStream stream = File.OpenRead(dialog.FileName))
            {
                AddDocument(new Document { FileName = dialog.FileName, DocumentName = Path.GetFileName(dialog.FileName), DesignerCanvas = (DesignerCanvas)XamlReader.Load(stream) });
            }
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Save(CurrentDocument);
        }

        private void Close_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (ConfirmClose(new Document[] { CurrentDocument }.Where(document => !document.IsSaved).ToList()))
            {
                DocumentsTC.Items.Remove(DocumentsTC.SelectedItem);
            }
        }

        private void Document_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CurrentDocument != null;
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            IList<Document> unsaved = DocumentsTC.Items.OfType<TabItem>().Select(tab => (Document)tab.DataContext).Where(document => !document.IsSaved).ToList();
            e.Cancel = !ConfirmClose(unsaved);
        }

        /// <summary>
        /// The toolboxes are saved on leaving too, so that they open as they were left.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            configService.SerializeToolboxesInFile(customToolboxes, ConfigPath);
        }

        private void DocumentsTC_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The item looks hold selectors too, whose changes reach here.
            if (e.Source == DocumentsTC)
            {
                UpdatePropertyGrid();
            }
        }

        #endregion

        #region Commands

        private void Undo_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.Undo();
            PropertiesPG.Refresh();
        }

        private void Undo_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CommandProcessor.Undo_Enabled;
        }

        private void Redo_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new RedoCommand(), CommandProcessor);
            PropertiesPG.Refresh();
        }

        private void Redo_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CommandProcessor.Redo_Enabled;
        }

        private void Cut_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new CutCommand(), CurrentCanvas);
        }

        private void Copy_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new CopyCommand(), CurrentCanvas);
        }

        private void Paste_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new PasteCommand(), CurrentCanvas);
        }

        private void Paste_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CurrentCanvas != null && Clipboard.ContainsData(CopyCommand.CLIPBOARD_FORMAT);
        }

        private void Delete_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new DeleteCommand(), CurrentCanvas);
        }

        private void Selection_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedItems.Any();
        }

        private void Group_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new GroupCommand(), CurrentCanvas);
        }

        private void Group_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedItems.Count(item => item.ParentID == Guid.Empty) > 1;
        }

        private void Ungroup_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new UngroupCommand(), CurrentCanvas);
        }

        private void Ungroup_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedItems.Any(item => item.IsGroup && item.ParentID == Guid.Empty);
        }

        private void BringForward_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new BackwardForwardCommand(), CurrentCanvas, MovementType.Forward);
        }

        private void SendBackward_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            CommandProcessor.ExecuteCommand(new BackwardForwardCommand(), CurrentCanvas, MovementType.Backward);
        }

        #endregion

        #region Toolboxes

        /// <summary>
        /// Copies each selected item into a new tile of each chosen custom toolbox, then saves
        /// the toolboxes.
        /// </summary>
        private void AddToToolbox_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            AddControlToToolboxWindow window = new AddControlToToolboxWindow { Owner = this };
            foreach (CustomToolbox toolbox in customToolboxes)
            {
                window.Toolboxes.Add(toolbox);
            }
            if (window.ShowDialog() != true)
            {
                return;
            }
            // Toolboxes created in the window join the list.
            foreach (CustomToolbox toolbox in window.Toolboxes.Except(customToolboxes).ToList())
            {
                customToolboxes.Add(toolbox);
            }
            foreach (CustomToolbox toolbox in window.SelectedToolboxes)
            {
                foreach (DesignerItem item in SelectedItems.Where(item => item.Content != null))
                {
                    toolbox.Items.Add(new ToolboxItem { Width = 80, Height = 50, Content = XamlReader.Parse(XamlWriter.Save(item.Content)) });
                }
            }
            configService.SerializeToolboxesInFile(customToolboxes, ConfigPath);
        }

        private void AddToToolbox_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedItems.Any(item => item.Content != null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shows the item of the single selected DesignerItem; a group or several items show
        /// nothing.
        /// </summary>
        private void UpdatePropertyGrid()
        {
            List<DesignerItem> selected = SelectedItems.ToList();
            PropertiesPG.SelectedObject = selected.Count == 1 ? selected[0].Content : null;
        }

        /// <summary>
        /// The grid writes a dependency property straight into the item. The old value is put
        /// back and the item's own setter takes the new one, so that the change is recorded.
        /// </summary>
        private void PropertiesPG_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            PropertyDescriptor descriptor = e.ChangedItem.PropertyDescriptor;
            object item = PropertiesPG.SelectedObject;
            PropertyInfo property = item.GetType().GetProperty(descriptor.Name);
            // A part of a value, such as a margin's side, belongs to no property of the item.
            if (property == null || !descriptor.ComponentType.IsInstanceOfType(item))
            {
                return;
            }
            object newValue = descriptor.GetValue(item);
            descriptor.SetValue(item, e.OldValue);
            property.SetValue(item, newValue, null);
        }

        #endregion
    }
}
