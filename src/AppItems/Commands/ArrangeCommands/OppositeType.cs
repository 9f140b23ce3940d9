namespace MockupDesigner.AppItems.Commands.ArrangeCommands
{
    /// <summary>
    /// Target end of a to-back or to-front arrangement.
    /// </summary>
    public enum OppositeType
    {
        ToBack,
        ToFront
    }
}
