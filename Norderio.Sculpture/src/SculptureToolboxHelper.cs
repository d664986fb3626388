namespace Norderio.Sculpture
{
	using System;

	/// <summary>
	/// Helper for domain-specific toolbox customization
	/// </summary>
	public class SculptureToolboxHelper : SculptureToolboxHelperBase
	{
		#region Constructor
		/// <summary>
		/// SculptureToolboxHelper class constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		public SculptureToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
		#endregion
	}
}
