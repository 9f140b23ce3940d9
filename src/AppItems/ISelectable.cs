namespace MockupDesigner.AppItems
{
	/// <summary>
	/// Defines behavior for items which can be selected. 
	/// </summary>
	public interface ISelectable		
	{
		/// <summary>
		/// Settable, so selection logic can change it from outside the item.
		/// </summary>
		bool IsSelected { get; set; }
	}	
}
