/*
 * Exposes a read-only ID, a settable ParentID and an IsGroup flag.
 */
using System;

namespace MockupDesigner.AppItems
{
    public interface IGroupable
    {
        Guid ID { get; }
        Guid ParentID { get; set; }
        bool IsGroup { get; set; }
    }
}
