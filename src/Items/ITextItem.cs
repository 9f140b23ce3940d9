namespace MockupDesigner.Items
{
    /// <summary>
    /// An item that shows one text, edited by SimpleTextEditor.
    /// </summary>
    public interface ITextItem
    {
        string Text { get; set; }
        bool Multiline { get; }
    }
}
