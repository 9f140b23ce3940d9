/*
 * Two magnetism directions, Horizontal with value zero, Vertical with one.
 */
namespace MockupDesigner.AppItems.Controls
{
	public enum MagnetismType 
	{
		Horizontal,
		Vertical        
	}
}
