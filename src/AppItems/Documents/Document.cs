using System.IO;
using System.Windows;

namespace MockupDesigner.AppItems.Documents
{
    /// <summary>
    /// Represente un document 
    /// </summary>
    public class Document : DependencyObject
    {
        /// <summary>
        /// Prepended to DocumentName to mark unsaved changes, and stripped from DisplayName once
        /// the document is saved again.
        /// </summary>
        public const string PREFIX_NAME = "* ";

        public const string NEW_FILE_DEFAULT_NAME = "new";

        /// <summary>
        /// Static and shared by every document, so any numbering built on it is global to the
        /// process rather than per window.
        /// </summary>
        public static int DocCounter = 1;

        /// <summary>
        /// Indique que le document est sauvegardé ou il y a eu un changement non enregistré.
        /// </summary>
        private bool isSaved;

        /// <summary>
        /// Le nom du document a affiché dans l'UI
        /// </summary>
        public static readonly DependencyProperty DisplayNameProperty =
            DependencyProperty.Register("DisplayName", typeof(string), typeof(Document), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Le nom du document.
        /// Ce nom ne change pas lors de modifications sur le document.
        /// </summary>
        public static readonly DependencyProperty DocumentNameProperty =
            DependencyProperty.Register("DocumentName", typeof(string), typeof(Document), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Le nom du document a affiché dans l'UI
        /// </summary>
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        /// <summary>
        /// Le nom du document.
        /// Ce nom ne change pas lors de modifications sur le document.
        /// </summary>
        public string DocumentName
        {
            get { return (string)GetValue(DocumentNameProperty); }
            set
            {
                SetValue(DocumentNameProperty, value);
                // DisplayName is overwritten here, so renaming a document that has unsaved changes
                // drops the prefix until IsSaved is next set to false.
                DisplayName = value; // quand on modifie le nom du document le nom affiché doit aussi changé.
            }
        }

        /// <summary>
        /// Le UI du document
        /// </summary>
        public DesignerCanvas DesignerCanvas
        {
            get { return (DesignerCanvas)GetValue(DesignerCanvasProperty); }
            set { SetValue(DesignerCanvasProperty, value); }
        }

        /// <summary>
        /// Le chemin du fichier sur disque.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Indique si le fichier existe sur le disque.
        /// </summary>
        public bool Exists
        {
            get
            {
                // File.Exists returns false for a null or empty path, so a document that has never
                // been saved reports false.
                return File.Exists(FileName);
            }
        }

        /// <summary>
        /// Le contenu du document est-il sauvegardé ou a t'il changé?
        /// </summary>
        public bool IsSaved
        {
            get { return isSaved; }
            set
            {
                isSaved = value;

                // The prefix is rebuilt from DocumentName each time, so setting false twice gives
                // "* new" once and never "* * new".
                if (!isSaved)
                {
                    // DocumentName must not be null here; it defaults to an empty string, which
                    // gives "* ".
                    DisplayName = DocumentName.Insert(0, PREFIX_NAME);
                }
                else
                {
                    // The check makes a repeated save harmless: if the prefix is absent,
                    // DisplayName stays as it is.
                    if (DisplayName.StartsWith(PREFIX_NAME))
                    {
                        // enleve le texte ajouté precedement lors du changement de contenu du document
                        DisplayName = DisplayName.Remove(0, PREFIX_NAME.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Represente un document
        /// </summary>
        public Document()
        {

        }

        /// <summary>
        /// La vue du document.
        /// </summary>
        public static readonly DependencyProperty DesignerCanvasProperty =
            DependencyProperty.Register("DesignerCanvas", typeof(DesignerCanvas), typeof(Document), new UIPropertyMetadata(null));
    }
}
