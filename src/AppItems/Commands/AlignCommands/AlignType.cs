/*
 * Six alignment choices: three vertical ones first, then three horizontal.
 */
namespace MockupDesigner.AppItems.Commands.AlignCommands
{
    public enum AlignType
    {
        Bottom,
        Top,
        VerticalCenter,
        Left,
        Right,
        HorizontalCenter
    }
}
