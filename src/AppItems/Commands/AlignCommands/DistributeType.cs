/*
 * Two distribution directions, Horizontal having value zero and Vertical one.
 */
namespace MockupDesigner.AppItems.Commands.AlignCommands
{
    public enum DistributeType
    {
        Horizontal,
        Vertical
    }
}
