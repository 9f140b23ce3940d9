/*
 * Editor control that presents a fixed 50 by 50 DataTable in a DataGrid and turns its filled area
 * into a jagged string array indexed [column][row]. Validation goes to the owning DataGridEditor
 * from the OK button or when the control becomes hidden, unless Cancel was pressed first. The
 * Items getter trims the table to the bounding box of non-empty cells found by GetLastIndexes. The
 * setter writes a column-major array back into the table's top-left corner.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MockupDesigner.Editors.ValidableEditors;
using Microsoft.Windows.Controls;

namespace MockupDesigner.Editors.Controls
{
	/// <summary>
	/// Interaction logic for DataGridEditorControl.xaml
	/// </summary>
	public partial class DataGridEditorControl : UserControl
	{
        DataGridEditor editor;
        DataTable table;
        /// <summary>
        /// Set by Cancel so that the visibility change that follows does not validate the discarded
        /// edit.
        /// </summary>
        bool isCancel;

        public DataGridEditorControl(DataGridEditor editor)
        {
            this.InitializeComponent();

            this.editor = editor;
            table = new DataTable();
            // The grid is a fixed 50 by 50, so Items can read and write at most 50 columns and 50
            // rows.
            for (int i = 0; i < 50; i++)
            {
                table.Columns.Add(new DataColumn());
            }

            for (int i = 0; i < 50; i++)
            {
                DataRow row = table.NewRow();
                table.Rows.Add(row);
            }

            dataGrid.ItemsSource = table.DefaultView;            

            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(DataGridEditorControl_IsVisibleChanged);
        }

        void DataGridEditorControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            //if the control is not longer visible, and CancelBT was not clicked, then validate it
            if (!(bool)e.NewValue && !isCancel)
            {
                editor.Validate();
            }
        }

        #region Properties

        public bool FirstLineAsHeaders
        {
            get
            {
                if (HeadersVisible.IsChecked != null)
                {
                    // IsChecked is a nullable bool, and the indeterminate state counts as false.
                    return HeadersVisible.IsChecked.Value;
                }
                return false;
            }
            set
            {
                HeadersVisible.IsChecked = value;
            }
        }

        public string[][] Items
        {
            get
            {
                // Only the box up to the last used column and row is returned. If cells at row 2,
                // column 3 and row 0, column 0 hold text, the result has 4 columns of 3 strings,
                // and empty cells inside the box come back as empty strings.
                int[] lastIndexes = GetLastIndexes();

                int columns = lastIndexes[0] + 1;
                int rows = lastIndexes[1] + 1;

                string[][] result = new string[columns][];

                for (int i = 0; i < result.Count(); i++)
                {
                    result[i] = new string[rows];
                    for (int j = 0; j < rows; j++)
                    {
                        // A cell whose text is exactly "[EMPTY]" is returned as an empty string.
                        result[i][j] = table.Rows[j][i].ToString() == "[EMPTY]" ? string.Empty : table.Rows[j][i].ToString();
                    }
                }

                return result;
            }
            set
            {
                // The input is read as value[column][row], and every column uses the length of the
                // first one. Cells outside the written area keep their previous contents.
                int columns = value.Count();
                int lines = value[0].Count();

                for (int i = 0; i < lines; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        table.Rows[i][j] = value[j][i];
                    }
                }
            }
        }

        /// <summary>
        /// returns the maximum index of a column and row that contains something
        /// </summary>
        /// <returns></returns>
        private int[] GetLastIndexes()
        {
            // Both indexes start at 0, so a table with no text still yields {0, 0} and Items
            // returns one empty cell.
            int maxRowIdx = 0;
            int maxColIdx = 0;

            int columns = table.Columns.Count;
            int lines = table.Rows.Count;

            for (int i = 0; i < columns; i++)
            {
                for (int j = 0; j < lines; j++)
                {
                    // Unset cells hold DBNull, whose ToString is empty, so they do not extend the
                    // box.
                    if (!string.IsNullOrEmpty(table.Rows[j][i].ToString()))
                    {
                        if (maxRowIdx < j)
                        {
                            maxRowIdx = j;
                        }
                        if (maxColIdx < i)
                        {
                            maxColIdx = i;
                        }
                    }
                }
            }

            // The column index comes first and the row index second, matching how Items reads
            // them.
            return new int[] { maxColIdx, maxRowIdx };
        }

        #endregion

        #region Events handlers
        private void OkBT_Click(object sender, RoutedEventArgs e)
        {
            editor.Validate();
        }

        private void CancelBT_Click(object sender, RoutedEventArgs e)
        {
            isCancel = true;
            editor.Cancel();
        }
        #endregion

    }
}
