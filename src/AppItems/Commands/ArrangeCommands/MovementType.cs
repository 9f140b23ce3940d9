namespace MockupDesigner.AppItems.Commands.ArrangeCommands
{
    /// <summary>
    /// One Z-order step, where Forward raises the index by one and Backward lowers it by one.
    /// </summary>
    public enum MovementType
    {
        Backward,
        Forward
    }
}
